/*
 * Plays rounds through the Play and Player helpers and checks the in-game HUD, scoring and ammo.
 * Each test calls Play.Start and Play.ToLobby, picks boosters or buys an upgrade, starts a round,
 * then shoots wolves by aiming or swiping. Results are read from labels, ScoreManager and Game's
 * counters after game time has passed. Ammo is checked by plain decrements, so every number below
 * is a start value less the shots fired.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	[Fact]
	public void HudShowsScoreCountsStoneBarWaveAndSlots()
	{
		Play.Start();
		Play.ToLobby();
		// Boost1 and Boost4 put the triple shot and the bomb into the two item slots, which is why
		// the slot labels read 200 and 30.
		Player.Tap("Boost1");
		Player.Tap("Boost4");
		Play.StartRound();
		Assert.Equal("200", Play.Text("Slot1 Count Label"));
		Assert.Equal("30", Play.Text("Slot2 Count Label"));
		Assert.Equal("wave 1", Play.Text("Wave Label"));
		Assert.Equal("0", Play.Text("Score Label"));
		Play.ShootWolf(WaitForWolf());
		Player.Wait(2.5f);
		// One stone was used, and 0.95 is 19 of 20; the next test's count of 17 after three stones
		// fits the same supply of 20.
		Assert.Equal(0.95f, GameObject.Find("Stone Bar").GetComponent<UISlider>().sliderValue, 3);
		Assert.Equal("100", Play.Text("Score Label"));
		Assert.Equal("1", Play.Text("Wolf Count Label"));
		Player.Tap("Slot1");
		// Twenty seconds of defence are expected to push the score past 1,000, so the formatted
		// label must hold a thousands separator.
		Play.Defend(20f);
		Assert.Equal(string.Format("{0:#,###}", ScoreManager.Instance.GetGameScore()), Play.Text("Score Label"));
		Assert.Contains(",", Play.Text("Score Label"));
		// The label must match the game's own counter at index 1, however many shots Defend fired.
		Assert.Equal(Game.bulletCounts[1].ToString(), Play.Text("Slot1 Count Label"));
	}

	[Fact]
	public void StoneKillScoresCoinsComboBonusAndMissBreaksCombo()
	{
		Play.Start();
		Play.ToLobby();
		// One ammo upgrade bought before the round makes a single stone enough to take a wolf
		// below zero.
		Player.Tap("Upgrade Button");
		Player.Tap("Submit Button");
		Play.StartRound();
		enemyManager wolf = WaitForWolf();
		Play.ShootWolf(wolf);
		// Waits at most 60 frames for the stone to land, stopping early once the wolf is in HITED.
		for (int i = 0; i < 60 && wolf.currState != enemyManager.state.HITED; i++)
			Player.Frame();
		// The upgraded stone leaves the wolf below 0; a hit on it before it is gone, as the dog
		// gives, pays nothing again.
		wolf.bHit = true;
		wolf.hitDamage = 1000f;
		Player.Wait(1.5f);
		// Only the first kill pays: 100 points and 10 coins; the forced second hit adds nothing.
		Assert.Equal(100, ScoreManager.Instance.GetGameScore());
		Assert.Equal(10, Game.coinInPlay);
		Assert.Equal("1 [ffc800]COMBO[-]", Play.Text("Combo Label"));
		Assert.Equal("+ 10", Play.Text("Get Coin Label"));
		Play.ShootWolf(WaitForWolf());
		Player.Wait(1.5f);
		// The second kill raises the score from 100 to 220: another 100 plus the 20 shown as combo
		// bonus.
		Assert.Equal(220, ScoreManager.Instance.GetGameScore());
		Assert.Equal("+ 20", Play.Text("Bonus Score Label"));

		// A swipe that hits no wolf: its single bullet is gone within 3 seconds, and the miss
		// resets the combo to 0 and hides its label.
		Player.Swipe(400f, 300f, 600f, 280f);
		Assert.Equal(1, Count<BulletManager>());
		Player.Wait(3f);
		Assert.Equal(0, Count<BulletManager>());
		Assert.Equal(0, ScoreManager.Instance.GetComboCounut());
		Assert.False(Play.Shown("Combo Label"));
		// Three stones were fired in all, two kills and the miss, so 20 becomes 17.
		Assert.Equal(17, Game.bulletCounts[0]);
	}

	[Fact]
	public void TripleShotFansOutAndBombBurstsWhereThePullSendsIt()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Boost1");
		Player.Tap("Boost4");
		Play.StartRound();
		Player.Tap("Slot1");
		// One shot from slot 1 spawns three bullets but spends one unit of ammo, 200 to 199.
		Play.ShootAt(new Vector3(0f, 0.5f, 20f));
		Object[] shots = Object.FindObjectsOfType(typeof(BulletManager));
		Assert.Equal(3, shots.Length);
		// The middle of the three returned objects must hold two distinct side shots; the first
		// bullet must lean toward negative x and the last toward positive x.
		BulletManager middle = (BulletManager)shots[1];
		Assert.True(middle.shotBullet_1 != null && middle.shotBullet_2 != null && middle.shotBullet_1 != middle.shotBullet_2);
		Assert.Equal(199, Game.bulletCounts[(int)GameManager.bulletOption.SHOT]);
		Assert.True(((BulletManager)shots[0]).shootDir.x < 0f && ((BulletManager)shots[2]).shootDir.x > 0f);

		Player.Tap("Slot2");
		Assert.Equal(GameManager.bulletOption.BOMB, Game.currBulletOption);
		enemyManager wolf = WaitForWolf();
		// Frames run until the wolf comes closer than z = 14.
		while (wolf.transform.position.z > 14f)
			Player.Frame();
		// The aim leads the wolf by 0.6 seconds of its velocity and is measured from the point at
		// z = 1; the pull is 20 pixels per unit (1 / 0.05), dragged away from the target. Example:
		// a lead point at (0, 0, 9) gives dir (0, 0, 8) and a pull of 160, a swipe from (400, 300)
		// to (400, 140).
		Vector3 target = wolf.transform.position + wolf.rigidbody.velocity * 0.6f;
		Vector3 dir = new Vector3(target.x, 0f, target.z - 1f);
		float pull = dir.magnitude / 0.05f;
		dir = dir.normalized;
		Player.Swipe(400f, 300f, 400f - dir.x * pull, 300f - dir.z * pull);
		Player.Frame();
		BulletManager bomb = (BulletManager)Object.FindObjectOfType(typeof(BulletManager));
		Assert.Equal(500f, bomb.bulletPower);
		// Precision 1 means the bomb's target z must match the lead point to one decimal place.
		Assert.Equal(target.z, bomb.bombTargetPos.z, 1);
		Player.Wait(1f);
		Assert.Equal(0, Count<BulletManager>());
		// After a second the bomb is gone, its burst effect clone exists, one bomb is spent (30 to
		// 29) and the wolf is in HITED.
		Assert.True(GameObject.Find("Bomb Effect(Clone)") != null);
		Assert.Equal(29, Game.bulletCounts[(int)GameManager.bulletOption.BOMB]);
		Assert.Equal(enemyManager.state.HITED, wolf.currState);
	}
}
