/*
 * Plays rounds with special ammo, the dog, wolves that carry off sheep, special wolf kinds, fox
 * item drops and later waves. Time moves forward only through Player.Frame and Player.Wait, and
 * aiming uses Play's lead-shot helpers. Some tests set GameManager spawn flags such as
 * bRespwanGili or bFoxRegen directly instead of waiting for TimerScript to raise them. Most waits
 * on game state carry a frame cap, but the while loops on wolf or state conditions have none and
 * run until that state arrives.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RoundTests
{
	[Fact]
	public void ChoosingAmmoPierceUsedUpBackToStoneAndDogRun()
	{
		Play.Start();
		Play.ToLobby();
		// Boost taps in the lobby fill the round's slots, and slot 2 is expected to hold pierce
		// ammo, shown by the skill_pen sprite.
		Player.Tap("Boost2");
		Player.Tap("Boost3");
		Play.StartRound();
		Assert.Equal("skill_pen", GameObject.Find("Slot2/Choose").GetComponent<UISlicedSprite>().spriteName);
		Player.Tap("Slot2");
		Assert.Equal(GameManager.bulletOption.PIERCE, Game.currBulletOption);

		// The dog runs from slot 1 while slot 2 stays the chosen, enlarged slot.
		enemyManager inLane = null;
		// Waits for a wolf heading for the house in the middle lane, with |x| < 1 and z > 6, which
		// the dog sent from slot 1 must reach.
		while (inLane == null)
		{
			Player.Frame();
			foreach (enemyManager w in Object.FindObjectsOfType(typeof(enemyManager)))
			{
				if (System.Math.Abs(w.transform.position.x) < 1f && w.transform.position.z > 6f && w.currState == enemyManager.state.GOTOHOUSE)
					inLane = w;
			}
		}
		// Tapping slot 1 sends a dog at once instead of selecting it: one dog, the DOG count drops
		// to 9, and slot 2 keeps its checkbox and its 1.2 scale.
		Player.Tap("Slot1");
		Player.Frame();
		Assert.Equal(1, Count<DogManager>());
		Assert.True(Game.bDogsLive);
		Assert.Equal(9, Game.bulletCounts[(int)GameManager.bulletOption.DOG]);
		Assert.Equal(GameManager.bulletOption.PIERCE, Game.currBulletOption);
		Assert.True(GameObject.Find("Slot2").GetComponent<UICheckbox>().isChecked);
		Assert.Equal(1.2f, GameObject.Find("Slot2").transform.localScale.x);
		Assert.Equal(1f, GameObject.Find("Slot1").transform.localScale.x);
		// The dog gets up to 120 frames to hit the lane wolf.
		for (int i = 0; i < 120 && inLane.currState != enemyManager.state.HITED; i++)
			Player.Frame();
		Assert.Equal(enemyManager.state.HITED, inLane.currState);
		// Five seconds later the dog is gone and bDogsLive is false.
		Player.Wait(5f);
		Assert.Equal(0, Count<DogManager>());
		Assert.False(Game.bDogsLive);

		// Leaving one pierce shot means the next throw uses it up, and the pierce bullet is still
		// there after hitting the wolf, until it goes within 3 s.
		Game.bulletCounts[(int)GameManager.bulletOption.PIERCE] = 1;
		enemyManager wolf = WaitForWolf();
		Play.ShootWolf(wolf);
		while (wolf != null && wolf.currState != enemyManager.state.HITED)
			Player.Frame();
		Assert.Equal(1, Count<BulletManager>());
		Player.Wait(3f);
		Assert.Equal(0, Count<BulletManager>());
		// With pierce used up, the selection falls back to NULL with the Stone checkbox, and
		// tapping the empty slot 2 no longer selects it.
		Assert.Equal(GameManager.bulletOption.NULL, Game.currBulletOption);
		Assert.True(GameObject.Find("Stone").GetComponent<UICheckbox>().isChecked);

		Player.Tap("Slot2");
		Assert.Equal(GameManager.bulletOption.NULL, Game.currBulletOption);
	}

	[Fact]
	public void WolfTakesASheepFleesAndEscapesThenTheLastSheepEndsTheRound()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		// WaitForWolf polls up to 200 frames for the nearest wolf still coming, so it can return
		// null.
		enemyManager wolf = WaitForWolf();
		while (!wolf.bKidnap)
			Player.Frame();
		GameObject sheep = wolf.kidnappedSheep;
		// A wolf that has just taken a sheep still reads GOTOHOUSE, turns to RUNAWAY within a
		// second, and carries the sheep at its own z to one decimal place.
		Assert.Equal(enemyManager.state.GOTOHOUSE, wolf.currState);
		Player.Wait(1f);
		Assert.Equal(enemyManager.state.RUNAWAY, wolf.currState);
		Assert.Equal(wolf.transform.position.z, sheep.transform.position.z, 1);
		// When the wolf escapes and is destroyed the sheep goes with it, and two sheep are left.
		while (wolf != null)
			Player.Frame();
		Assert.True(sheep == null);
		Assert.Equal(2, Count<SheepScript>());

		// Once no sheep is left, the Sheep Add Slider appears while the state is still GAME; it is
		// about half full after one second, and the round is over after about two.
		while (GameObject.Find("Sheep Add Slider") == null)
			Player.Frame();
		Assert.Equal(0, Count<SheepScript>());
		Assert.Equal(GameManager.gameState.GAME, Game.currState);
		Player.Wait(1f);
		Assert.Equal(0.5f, GameObject.Find("Sheep Add Slider").GetComponent<UISlider>().sliderValue, 1);
		Player.Wait(1.1f);
		Assert.Equal(GameManager.gameState.GAMEOVER, Game.currState);
		Assert.Contains("scene: UI GameOver", Player.Look());
	}

	[Fact]
	public void HittingTheCarrierBringsTheSheepHomeAsSaved()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		enemyManager wolf = WaitForWolf();
		// Waits until the wolf both carries a sheep and runs away before shooting it.
		while (!wolf.bKidnap || wolf.currState != enemyManager.state.RUNAWAY)
			Player.Frame();
		GameObject sheep = wolf.kidnappedSheep;
		// The sheep's home is taken from its parent before the shot, because the hit must put the
		// sheep back exactly there.
		Vector3 home = sheep.transform.parent.position;
		Play.ShootWolf(wolf);
		Player.Wait(1.5f);
		// The hit counts one saved sheep, and the label shows it.
		Assert.Equal(1, Game.p_saveSheep.Value);
		Assert.Equal("1", Play.Text("Save Count Label"));
		Assert.Equal(home, sheep.transform.position);
	}

	[Fact]
	public void SpecialWolvesComeOnTheirFlagsAndGiliShrugsOffStones()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		// TimerScript raises one flag for a whole second; each second sends one wolf.
		Game.bRespwanGili = true;
		Player.Wait(1f);
		Game.bRespwanBoss = true;
		Player.Wait(1f);
		Game.bRespwanSheepWolf = true;
		Player.Frame();
		Game.bRespwanSheepWolf = true;
		Player.Frame();
		// Wolf(kind) gives the last match of that kind, and here kinds 1, 3 and 2 are taken as
		// Gili, the boss and the sheep wolf.
		enemyManager gili = Wolf(1), boss = Wolf(3), sheepWolf = Wolf(2);
		Assert.Equal(140f, gili.healthBarScript.maxHealth);
		Assert.Equal(420f, boss.healthBarScript.maxHealth);
		Assert.NotNull(sheepWolf.transform.FindChild("wolf_sheep2"));
		// There are four enemies in all: the three special wolves and one other.
		Assert.Equal(3, Count<enemyManager>() - 1);

		// A stone leaves Gili's 140 health untouched and spawns a MISS effect.
		Play.ShootWolf(gili);
		Player.Wait(2f);
		Assert.Equal(140f, gili.healthBarScript.currHealth);
		Assert.True(GameObject.Find("MISS(Clone)") != null);
		// A stone takes 70 from the boss, 420 to 350, and turns its pelvis red and back to white
		// within 0.5 s.
		Play.ShootWolf(boss);
		while (boss.healthBarScript.currHealth == 420f)
			Player.Frame();
		Assert.Equal(350f, boss.healthBarScript.currHealth);
		Assert.Equal(Color.red, boss.transform.FindChild("Bip001/Bip001 Pelvis").renderer.material.GetColor("_Color"));
		Player.Wait(0.5f);
		Assert.Equal(Color.white, boss.transform.FindChild("Bip001/Bip001 Pelvis").renderer.material.GetColor("_Color"));
		// The boss's health bar is half faded at this point, alpha between 100 and 127, and fully
		// faded, alpha 0, two seconds later.
		Assert.InRange(((Color32)boss.healthBarObj.GetComponent<GUITexture>().color).a, 100, 127);
		Player.Wait(2f);
		Assert.Equal(0, ((Color32)boss.healthBarObj.GetComponent<GUITexture>().color).a);
	}
}

/// <summary>
/// Covers what a round brings over time: fox kills with their coins and item drops, and waves that
/// bring night, sheep wolves and SWAT helicopters.
/// </summary>
public class RoundEventTests
{
	[Fact]
	public void FoxKillsScoreAndDropCoinsAndItemsThatLastTheirTime()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		Assert.True(Game.bFoxLive);
		bool stones = false, whistle = false, power = false, radio = false;
		// Up to 20 fox kills, stopping once each of the four item effects has been seen.
		for (int i = 0; i < 20 && !(stones && whistle && power && radio); i++)
		{
			// TimerScript sends a fox every ten seconds while none lives; here one comes at once.
			if (!Game.bFoxLive)
				Game.bFoxRegen = true;
			Player.Frame();
			FoxManager fox = null;
			// Takes a fox that has not been hit yet, since a fox that was hit can still be on the
			// field.
			foreach (FoxManager f in Object.FindObjectsOfType(typeof(FoxManager)))
			{
				if (!f.bHit)
					fox = f;
			}
			Vector3 pos = fox.transform.position;
			// Same lead as Play.ShootWolf: the fox position plus its velocity times the flight
			// time to z = 1.
			Play.ShootAt(pos + fox.rigidbody.velocity * ((pos.z - 1f) / peegmoController.Instance.bulletSpeed));
			// Stone count before the hit, so a +10 stone drop can be told apart.
			int before = Game.bulletCounts[0];
			for (int j = 0; j < 60 && !fox.bHit; j++)
				Player.Frame();
			// The first kill gives 300 score and, half a second later, 30 coins in play.
			if (i == 0)
			{
				Assert.Equal(300, ScoreManager.Instance.GetGameScore());
				Player.Wait(0.5f);
				Assert.Equal(30, Game.coinInPlay);
			}
			Player.Frame();
			// A fox that dropped no item only has to be gone after 1.5 s.
			if (!ItemManager.Instance.bCurrItemExist)
			{
				Player.Wait(1.5f);
				Assert.True(fox == null);
				continue;
			}
			// A stone drop adds 10 stones with a particle burst, and the whistle stops every enemy
			// and sets the pet pulse.
			if (Game.bulletCounts[0] == before + 10)
			{
				stones = true;
				Assert.True(GameObject.Find("Bullet Plus Particle").GetComponent<ParticleEmitter>().emit);
			}
			if (Game.bOnPetSkillMode)
			{
				whistle = true;
				Assert.True(((PulseScript)Object.FindObjectOfType(typeof(PulseScript))).bPetPulse);
				foreach (enemyManager w in Object.FindObjectsOfType(typeof(enemyManager)))
					Assert.Equal(Vector3.zero, w.rigidbody.velocity);
			}
			if (peegmoController.Instance.bBiggerItemMode)
				power = true;
			// The radio turns every enemy away from GOTOHOUSE.
			if (Game.bOnRadioMode)
			{
				radio = true;
				foreach (enemyManager w in Object.FindObjectsOfType(typeof(enemyManager)))
					Assert.NotEqual(enemyManager.state.GOTOHOUSE, w.currState);
			}
			// Every item effect has ended within five seconds, and the fox is gone.
			Player.Wait(5f);
			Assert.False(ItemManager.Instance.bCurrItemExist || Game.bOnPetSkillMode || Game.bOnRadioMode || peegmoController.Instance.bBiggerItemMode);
			Assert.True(fox == null);
		}
		Assert.True(stones && whistle && power && radio);
	}

	[Fact]
	public void WavesBringNightSheepWolvesAndSwatsThatStonesCanStop()
	{
		Play.Start();
		Play.ToLobby();
		// Boost1 fills slot 1, which is chosen right after the round starts.
		Player.Tap("Boost1");
		Play.StartRound();
		Player.Tap("Slot1");
		// roundedRestSeconds rises as play goes on: wave 2 has begun by 31 and night by 62.
		while (TimerScript.Instance.roundedRestSeconds < 31)
			Play.Defend(1f);
		Assert.Equal("wave 2", Play.Text("Wave Label"));
		while (TimerScript.Instance.roundedRestSeconds < 62)
			Play.Defend(1f);
		Assert.True(ChangeDayScript.Instance.bNightMode);
		Assert.True(Play.Shown("firefly"));
		Assert.Equal("night", GameObject.Find("bg1").renderer.material.mainTexture.name);
		bool sheepWolf = false;
		// Up to 60 s of defending until level 5, noting whether a sheep wolf (kind 2) was ever on
		// the field.
		for (int i = 0; i < 60 && Game.currLevel < 5; i++)
		{
			Play.Defend(1f);
			sheepWolf |= Wolf(2) != null;
		}
		Assert.True(sheepWolf);
		Assert.Equal(5, Game.currLevel);
		// A helicopter brings the SWAT (kind 4), which starts at height 9 and only comes down once
		// the helicopter shows and sets bHelgiStop.
		for (int i = 0; i < 30 && Count<HelgiScript>() == 0; i++)
			Play.Defend(0.5f);
		HelgiScript heli = (HelgiScript)Object.FindObjectOfType(typeof(HelgiScript));
		enemyManager swat = Wolf(4);
		Assert.Equal(9f, swat.transform.position.y, 1);
		while (!heli.bShow)
			Player.Frame();
		Assert.True(Game.bHelgiStop);
		Player.Frame();
		Player.Frame();
		Assert.True(swat.transform.position.y < 9f);

		// Come down to the house with its sheep, the SWAT is within reach of the stones.
		while (swat.currState == enemyManager.state.GOTOHOUSE && swat.transform.position.y > 1.4f)
			Player.Frame();
		Assert.True(swat.bKidnap);
		GameObject sheep = swat.kidnappedSheep;
		// Two stones hit the SWAT: it saves its sheep at once (saveSheep + 1), and hitWolfNum
		// rises by one once the SWAT is gone.
		int saved = Game.p_saveSheep.Value, hit = Game.p_hitWolfNum.Value;
		Player.Tap("Stone");
		Play.ShootWolf(swat);
		Play.ShootWolf(swat);
		Player.Wait(0.5f);
		Assert.Equal(enemyManager.state.HITED, swat.currState);
		Assert.Equal(saved + 1, Game.p_saveSheep.Value);
		while (swat != null)
			Player.Frame();
		Assert.Equal(hit + 1, Game.p_hitWolfNum.Value);
		Assert.True(sheep != null);

		// The next SWAT, left alone, carries its sheep off.
		Player.Tap("Slot1");
		for (int i = 0; i < 40 && swat == null; i++)
		{
			Play.Defend(0.5f);
			swat = Wolf(4);
		}
		heli = (HelgiScript)Object.FindObjectOfType(typeof(HelgiScript));
		while (swat.currState == enemyManager.state.GOTOHOUSE)
			Player.Frame();
		Assert.True(swat.bKidnap);
		sheep = swat.kidnappedSheep;
		while (swat != null)
			Player.Frame();
		Assert.True(sheep == null);
		Player.Wait(3f);
		Assert.True(heli == null);
	}
}
