using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchTests
{
	readonly ITestOutputHelper o;
	public ScratchTests(ITestOutputHelper o) { this.o = o; }

	void Dump(string tag)
	{
		string s = tag + " t=" + Time.time + " state=" + GameManager.Instance.currState + " score=" + ScoreManager.Instance.GetGameScore() + " stones=" + GameManager.Instance.bulletCounts[0] + " coin=" + GameManager.Instance.coinInPlay + " hit=" + GameManager.Instance.p_hitWolfNum.Value + " saved=" + GameManager.Instance.p_saveSheep.Value;
		foreach (enemyManager e in Object.FindObjectsOfType(typeof(enemyManager)))
			s += "\n  wolf k" + e.enemyKind + " " + e.transform.position + " " + e.currState + " hp=" + e.healthBarScript.currHealth + " kid=" + e.bKidnap;
		foreach (FoxManager f in Object.FindObjectsOfType(typeof(FoxManager)))
			s += "\n  fox " + f.transform.position + " hit=" + f.bHit;
		foreach (BulletManager b in Object.FindObjectsOfType(typeof(BulletManager)))
			s += "\n  bullet " + b.transform.position;
		foreach (SheepScript b in Object.FindObjectsOfType(typeof(SheepScript)))
			s += "\n  sheep " + b.transform.position;
		o.WriteLine(s);
	}

	[Fact]
	public void Explore()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Boost1");
		Play.StartRound();
		Player.Tap("Slot1");
		for (int i = 0; i < 14; i++) { Play.Defend(10f); Dump("defend"); }
	}
}
