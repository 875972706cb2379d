/*
 * Drives the lobby's option, stats and help panels through Play and Player as a player would, and
 * checks labels, sound flags, saved switches, time scale and banner state. Each test begins with
 * Play.Start, which points PLAYERPREFS at a new temporary file, so settings saved by one test do
 * not reach the next. The assembly attribute in Play turns off parallel runs, since the singletons
 * and Time.timeScale are shared by all tests. Taps go by GameObject name, so renaming a scene
 * object breaks these tests even when the behaviour is unchanged.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OptionsMuteAndAreSavedWithVersionHelpAndContact()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Option Button");
		Assert.Equal("( Version 1.0.0 )", Play.Text("Version Label"));
		// On a fresh file swBGM is 1, yet the BGM checkbox reads unchecked, so a checked box here
		// means the music is off.
		Assert.False(GameObject.Find("BGM Button").GetComponent<UICheckbox>().isChecked);
		Player.Tap("BGM Button");
		Assert.False(SoundManager.Instance.m_isBGMSoundPlay);
		Assert.Equal(0, DataManager.Instance.swBGM);
		// Two taps turn effects off and back on, so after the reboot below effects must play while
		// the BGM stays muted.
		Player.Tap("Effect Button");
		Player.Tap("Effect Button");
		Assert.True(SoundManager.Instance.m_isEffectSoundPlay);

		Player.Tap("Info Button");
		Assert.Equal("Contact us", Play.Text("Contact Label"));
		// Help opened from the options stops time and starts on page 1 of 3, and Return sets the
		// time scale back to 1.
		Player.Tap("Option Help Button");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("1 / 3", Play.Text("Page Label"));
		Player.Tap("Return Button");
		Assert.Equal(1f, Time.timeScale);
		Player.Tap("Option Close Button");
		Assert.False(Play.Shown("Version Label"));

		// Player.Boot without Play.Start keeps the same PLAYERPREFS file, so this reboot reads
		// back what the taps above saved, and the sound flags are read after one Frame.
		Player.Boot();
		Player.Frame();
		Assert.False(SoundManager.Instance.m_isBGMSoundPlay);
		Assert.True(SoundManager.Instance.m_isEffectSoundPlay);
		Play.ToLobby();
		Player.Tap("Option Button");
		Assert.True(GameObject.Find("BGM Button").GetComponent<UICheckbox>().isChecked);
	}

	[Fact]
	public void StatsShowTheRecords()
	{
		Play.Start();
		Play.ToLobby();
		// The records go straight into DataManager before the panel opens, so the panel must read
		// them when it is shown; 12345 comes back with a separator as 12,345.
		DataManager.Instance.bestScore.Value = 12345;
		DataManager.Instance.BestCombo = 7;
		DataManager.Instance.GameCount = 3;
		Player.Tap("Stats Button");
		Assert.Equal("12,345", Play.Text("Stats Best Score Label"));
		Assert.Equal("7", Play.Text("Stats Best Combo Label"));
		Assert.Equal("3", Play.Text("Stats Game Count Label"));
		Assert.Equal("1", Play.Text("Stats Level Label"));
		// The banner shows while the stats panel is open and goes when it closes.
		Assert.True(AdlibPlugin.isBannerShown);
		Player.Tap("Stats Close Button");
		Assert.False(Play.Shown("Stats Level Label"));
		Assert.False(AdlibPlugin.isBannerShown);
	}

	[Fact]
	public void HelpPagerWrapsBothWaysAndCloseRestoresTime()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Option Button");
		Player.Tap("Option Help Button");
		// A drag from x 600 to x 200 turns to the next page, and page 2 shows Ment3 and Ment4 but
		// not Ment1.
		Player.Swipe(600, 200, 200, 200);
		Assert.Equal("2 / 3", Play.Text("Page Label"));
		Assert.True(Play.Shown("Ment3") && Play.Shown("Ment4") && !Play.Shown("Ment1"));
		// Two drags the other way go from page 2 back to page 1 and then wrap round to page 3.
		Player.Swipe(200, 200, 600, 200);
		Player.Swipe(200, 200, 600, 200);
		Assert.Equal("3 / 3", Play.Text("Page Label"));
		Assert.True(Play.Shown("Ment2") && Play.Shown("Ment5"));
		// A forward drag from page 3 wraps round to page 1.
		Player.Swipe(600, 200, 200, 200);
		Assert.Equal("1 / 3", Play.Text("Page Label"));
		// Help counts as a popup in GameManager, and Return clears that flag together with the
		// time scale.
		Assert.True(GameManager.Instance.bPopup);
		Player.Tap("Return Button");
		Assert.False(GameManager.Instance.bPopup);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MoreGamesAndLeaderboardGoThroughTheDeviceAndSignIn()
	{
		Play.Start();
		Play.ToLobby();
		// Play.Logged swaps Console.Out while the steps run, so both taps are checked only through
		// what they print: a MoreGame device call and a failed Google Play Games sign-in.
		string log = Play.Logged(() =>
		{
			Player.Tap("More Game Button");
			Player.Tap("Game Center Button");
		});
		Assert.Contains("Device call MoreGame", log);
		Assert.Contains("Failed to sign in with Google Play Games.", log);
	}
}
