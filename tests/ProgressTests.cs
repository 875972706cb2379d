/*
 * Checks the first-run defaults in DataManager, and that counters written through Value persist to
 * the PLAYERPREFS file and come back after Player.Boot on that same file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void FirstRunDefaultsThenEncryptedCountersSurviveARestart()
	{
		Play.Start();
		DataManager data = DataManager.Instance;
		Assert.Equal(1, data.gameLevel.Value);
		Assert.Equal(5, data.m_numSlingshot.Value);
		Assert.Equal(1000, data.myMoney.Value);
		Assert.Equal(2, data.m_curDogCount.Value);
		Assert.Equal(new int[] { 0, 0, 0, 0, 0, 0 }, data.GetWeaponLevel());
		Assert.Equal(new bool[] { true, false, false, false, false, false }, data.GetUnlockWeaponState());
		Assert.Equal(1, data.swBGM);

		data.myMoney.Value = 1234;
		data.myWool.Value = 56;
		// The prefs file holds a money entry followed by a tab, but not the text 1234, so the
		// stored value is not the plain number.
		string saved = File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS"));
		Assert.DoesNotContain("1234", saved);
		Assert.Contains("money\t", saved);

		Player.Boot();
		Assert.Equal(1234, DataManager.Instance.myMoney.Value);
		Assert.Equal(56, DataManager.Instance.myWool.Value);
		Assert.Equal(5, DataManager.Instance.m_numSlingshot.Value);
	}
}
