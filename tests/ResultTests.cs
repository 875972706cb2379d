/*
 * Plays rounds up to the pause menu and to game over, and checks what each screen does to game
 * state, time, music, banner and the saved records. The first test pauses, resumes, sends the app
 * to the background and goes back to the lobby. The second shoots one fox and lets the round run
 * on until it leaves GAME, then follows the result panel through level-up, reward and the review
 * prompt.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ResultTests
{
	[Fact]
	public void PauseResumeBackgroundAndBackToLobby()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		// By four seconds into the round a wolf is expected on the field for NearestWolf below.
		Player.Wait(4f);
		Player.Tap("Pause Button");
		Assert.True(Play.Shown("Pause Panel"));
		Assert.Equal(GameManager.gameState.PAUSE, Game.currState);
		Assert.True(SoundManager.Instance.IsBGMPlaying(SoundManager.BGMLIST.INGAME));
		Assert.True(AdlibPlugin.isBannerShown);
		// A wolf that keeps its exact position over one second of waiting shows that pause freezes
		// play.
		enemyManager wolf = Play.NearestWolf();
		Vector3 pos = wolf.transform.position;
		Player.Wait(1f);
		Assert.Equal(pos, wolf.transform.position);
		Player.Tap("Help Button");
		Player.Tap("Return Button");
		// Closing help opened from the pause panel leaves time at 0, unlike help opened from the
		// options, where Return sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Player.Tap("Resume Button");
		Assert.False(Play.Shown("Pause Panel"));
		Assert.Equal(GameManager.gameState.GAME, Game.currState);
		// Resume brings back GAME and hides the banner, and half a second later the same wolf has
		// moved.
		Assert.False(AdlibPlugin.isBannerShown);
		Player.Wait(0.5f);
		Assert.NotEqual(pos, wolf.transform.position);

		// Sending the app to the background pauses by itself, showing the same panel with time
		// stopped.
		Player.Background();
		Assert.True(Play.Shown("Pause Panel"));
		Assert.Equal(0f, Time.timeScale);
		Player.Tap("Back Main Button");
		Assert.Contains("scene: UI Lobby Controller", Player.Look());
		Assert.Equal(GameManager.gameState.MENU, Game.currState);
		Assert.Equal(1f, Time.timeScale);
		// Unity's overloaded == makes a destroyed object equal null, so this checks that the
		// round's wolf was destroyed on the way back to the lobby.
		Assert.True(wolf == null);
		Player.Wait(0.5f);
		Assert.False(SoundManager.Instance.IsBGMPlaying(SoundManager.BGMLIST.INGAME));
		Assert.True(SoundManager.Instance.IsBGMPlaying(SoundManager.BGMLIST.INTRO));
	}

	[Fact]
	public void GameOverSettlesRecordsCoinsLevelRewardAndReview()
	{
		Play.Start();
		// With 98 percent and two earlier games, this round is the third and ends in a level-up,
		// and going back to the menu then brings the review prompt.
		UIController.Instance.CharacterLevelPercent = 98;
		DataManager.Instance.GameCount = 2;
		Play.ToLobby();
		Play.StartRound();
		FoxManager fox = (FoxManager)UnityEngine.Object.FindObjectOfType(typeof(FoxManager));
		// Leads the fox by half a second of its velocity; one fox kill is worth 300 score and 30
		// coins.
		Play.ShootAt(fox.transform.position + fox.rigidbody.velocity * 0.5f);
		while (Game.currState == GameManager.gameState.GAME)
			Player.Frame();

		Assert.Contains("scene: UI GameOver", Player.Look());
		Assert.True(SoundManager.Instance.IsBGMPlaying(SoundManager.BGMLIST.SCORE));
		// Level bonus +1 % turns the fox's 300 into 303, and money goes from 1000 to 1031, which
		// is the 30 coins shown plus the 1 coin level bonus.
		Assert.Equal(303, DataManager.Instance.bestScore.Value);
		Assert.Equal(1031, DataManager.Instance.myMoney.Value);
		Assert.Equal(3, DataManager.Instance.GameCount);
		Assert.Equal(2, DataManager.Instance.gameLevel.Value);
		// Going past 100 percent moves gameLevel from 1 to 2 and leaves 13 percent.
		Assert.Equal(13, UIController.Instance.CharacterLevelPercent);
		Assert.Equal("Level bonus score + 1 %", Play.Text("Level Bonus Score Label"));
		Assert.Equal("Level bonus coin + 1 Coin", Play.Text("Level Bonus Coin Label"));

		// After 4.5 s the result labels have finished; the previous best is 0 on a fresh file.
		Player.Wait(4.5f);
		Assert.Equal("303", Play.Text("Result Score Label"));
		Assert.Equal("30", Play.Text("Result Coin Label"));
		Assert.Equal("0", Play.Text("Prev Best Score Label"));
		Assert.Equal("303", Play.Text("High Score Label"));
		Assert.Equal("Lv. 2", Play.Text("Result Level Label"));
		// The level-up gives 1 wool, and the slingshots stand at 5 after the refill.
		Assert.Equal("Level up! You get 1 wool and your slingshots are filled.", Play.Text("Explanation Label"));
		Assert.Equal(1, DataManager.Instance.myWool.Value);
		Assert.Equal(5, DataManager.Instance.m_numSlingshot.Value);
		Player.Tap("Submit Button");
		Player.Wait(1f);
		Assert.Equal("13%", Play.Text("Result Percent Label"));

		// Accepting the review prompt logs a Rating device call, raises wool from 1 to 6 and sets
		// IsGameReview to 1, and the lobby then shows Lv. 2 and 13 %.
		string log = Play.Logged(() =>
		{
			Player.Tap("Main Menu Button");
			Assert.Equal("Do you like the game? Rate it now and get 5 wool.", Play.Text("Explanation Label"));
			Player.Tap("Submit Button");
		});
		Assert.Contains("Device call Rating", log);
		Assert.Equal(6, DataManager.Instance.myWool.Value);
		Assert.Equal(1, DataManager.Instance.IsGameReview);
		string look = Player.Look();
		Assert.Contains("scene: UI Lobby Controller", look);
		Assert.Contains("Count: Lv. 2", look);
		Assert.Contains("Percent Count: 13 %", look);
	}
}
