/*
 * Checks language choice and the common popups through the Play and Player helpers. The first test
 * starts with a Korean and then a French locale, waits the 3.2 seconds the logos take and expects
 * Korean fonts and title for the first and English for the second, since only Korean, Japanese and
 * Chinese are recognised. The second opens and cancels an upgrade popup, closes a popup whose
 * cancel button was cleared, reads the loading label during a scene change and checks that the
 * loading spinner turns.
 */
using UnityEngine;
using Xunit;

public class LanguageTests
{
	[Fact]
	public void KoreanSystemLanguageGivesKoreanFontAndTitle()
	{
		Play.Start("ko_KR.UTF-8");
		Player.Wait(3.2f);
		Assert.Equal("Korean Font", GameObject.Find("Tap To Play Label").GetComponent<UILabel>().font.name);
		Assert.Equal("Korea", Localization.instance.currentLanguage);
		Assert.True(Play.Shown("Title Ko"));
		Assert.False(Play.Shown("Title En"));
		// Even in Korean the tap label keeps the English text; only the font and the title image
		// change.
		Assert.Equal("Tap to play", Play.Text("Tap To Play Label"));

		Play.Start("fr_FR.UTF-8");
		Player.Wait(3.2f);
		Assert.Equal("English Font", GameObject.Find("Tap To Play Label").GetComponent<UILabel>().font.name);
		Assert.Equal("English", Localization.instance.currentLanguage);
	}

	[Fact]
	public void PopupsCloseAndLoadingShowsProgressAndSpins()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Upgrade Button");
		Assert.Equal("Notice", Play.Text("Title Label"));
		Assert.Equal("Cancel", Play.Text("Cancel Label"));
		Assert.Equal("Upgrade", Play.Text("Submit Label"));
		Player.Tap("Cancel Button");
		Player.Frame();
		Assert.False(Play.Shown("Explanation Label"));
		// Cancel leaves the ammo at level 0, so nothing was bought.
		Assert.Equal(0, DataManager.Instance.GetWeaponLevel(0));

		// A popup whose cancel button is left unassigned still closes without an error.
		GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);
		popup.GetComponent<UIPopup>().cancelButton = null;
		Player.Frame();
		string log = Play.Logged(() =>
		{
			Player.Tap("Submit Button");
			Player.Frame();
		});
		Assert.False(Play.Shown("Submit Button"));
		Assert.DoesNotContain("Error", log);

		Player.Tap("Start Button");
		Player.Wait(0.5f);
		// Half a second after Start the loading label reads 5; 1.1 seconds after Start it is gone.
		Assert.Contains("Loading Label: 5", Player.Look());
		Player.Wait(0.6f);
		Assert.DoesNotContain("Loading Label", Player.Look());

		UIController.Instance.CreateLoadingPanel(true);
		Player.Frame();
		Quaternion before = GameObject.Find("Loading Spinner").transform.rotation;
		Player.Wait(0.2f);
		// Only the z component of the rotation is compared; 0.2 seconds of spinning must change
		// it.
		Assert.NotEqual(before.z, GameObject.Find("Loading Spinner").transform.rotation.z);
		UIController.Instance.CreateLoadingPanel(false);
		Player.Frame();
		Assert.False(Play.Shown("Loading Spinner"));
	}
}
