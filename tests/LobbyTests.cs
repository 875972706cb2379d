/*
 * Drives the lobby through the Play and Player helpers: title to lobby as a guest, slingshot
 * recharge, booster choice, ammo upgrades and the checks made when a round starts. Values are read
 * from labels, DataManager's saved counters and GameManager's item slots. Several tests set those
 * counters directly to reach a case, such as no slingshots, too few coins or no free booster
 * credit. Costs are checked as coin differences, so the comments below trace the arithmetic.
 */
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void TitleToLobbyAsGuestShowsProgress()
	{
		Play.Start();
		Player.Wait(3.2f);
		// The first tap, at 3.2 seconds, leaves the title on screen; the second, 0.7 seconds
		// later, opens the lobby.
		Player.Tap("Tap To Play");
		Assert.Contains("scene: UI Title", Player.Look());
		Player.Wait(0.7f);
		Player.Tap("Tap To Play");
		string look = Player.Look();
		Assert.Contains("scene: UI Lobby Controller", look);
		Assert.Contains("Count: Lv. 1", look);
		Assert.Contains("Percent Count: 0 %", look);
		Assert.Contains("Coin Label: 1000", look);
		Assert.Contains("Wool Label: 0", look);
		Assert.Contains("Slingshot Time Label: MAX", look);
		Assert.Contains("Rank Name Label: Guest", look);
		// A full stock shows the fifth slingshot icon, matching the MAX time label above.
		Assert.True(Play.Shown("Slingshot Icon5"));
		Assert.Equal("bullet_button1", GameObject.Find("Equip Sprite1").GetComponent<UISprite>().spriteName);

		// Back in the lobby: one guest row with its send button hidden, and the empty request list.
		string log = Play.Logged(() =>
		{
			Play.StartRound();
			Player.Tap("Pause Button");
			Player.Tap("Back Main Button");
			Transform grid = GameObject.Find("Rank Grid").transform;
			Assert.Equal(1, grid.childCount);
			Assert.False(grid.GetChild(0).FindChild("Send Slingshot Button").gameObject.activeSelf);
			Player.Tap("Request Button");
			Assert.True(Play.Shown("Request Grid"));
			Player.Wait(0.5f);
			Player.Tap("Request Close Button");
			Assert.False(Play.Shown("Request Grid"));
		});
		Assert.DoesNotContain("Error", log);
	}

	[Fact]
	public void SlingshotRechargeCountsDownAndAddsOne()
	{
		Play.Start();
		Play.ToLobby();
		Play.StartRound();
		Player.Tap("Pause Button");
		Player.Tap("Back Main Button");
		Player.Wait(1f);
		// The round used one slingshot, so a second later the fifth icon is gone and the timer
		// reads 4:5x, just under five minutes.
		Assert.False(Play.Shown("Slingshot Icon5"));
		Assert.Equal("4:5" , Play.Text("Slingshot Time Label").Substring(0, 3));
		// Five minutes later the stock is full again and the label is back to MAX.
		Player.Wait(300f);
		Assert.True(Play.Shown("Slingshot Icon5"));
		Assert.Equal("MAX", Play.Text("Slingshot Time Label"));
		// With 5 wool the purchase through Button1 and Submit goes through, and the time label
		// then reads + 5.
		DataManager.Instance.myWool.Value = 5;
		Player.Tap("Slingshot Plus Button");
		Player.Tap("Button1");
		Player.Tap("Submit Button");
		Player.Wait(0.1f);
		Assert.Equal("+ 5", Play.Text("Slingshot Time Label"));
	}

	[Fact]
	public void ChooseBoostersTwoAtMostWithFreeCreditsThenCost()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Boost1");
		Player.Tap("Boost4");
		// Boost1 fills item slot 2 with the triple shot and Boost4 fills slot 3 with the bomb;
		// Boost1 still shows one free credit.
		Assert.Equal(GameManager.bulletOption.SHOT, GameManager.Instance.itemSlot2);
		Assert.Equal(GameManager.bulletOption.BOMB, GameManager.Instance.itemSlot3);
		Assert.Equal("Free 1", GameObject.Find("Boost1/Coin").GetComponent<UILabel>().text);
		Assert.Equal("skill_bomb", GameObject.Find("Equip Sprite2").GetComponent<UISprite>().spriteName);

		// A third booster is refused while two are chosen: its checkbox stays off and slot 2 keeps
		// the triple shot.
		Player.Tap("Boost2");
		Assert.False(GameObject.Find("Boost2").GetComponent<UICheckboxTowSelect>().isChecked);
		Assert.Equal(GameManager.bulletOption.SHOT, GameManager.Instance.itemSlot2);

		// Unchoosing slot 1 empties item slot 2 and unticks Boost1, leaving one choice, so Boost2
		// can then take slot 2 as the dog.
		Player.Tap("Choose Slot1");
		Assert.Equal(1, UIShopController.mChooseCheckCount);
		Assert.Equal(GameManager.bulletOption.NULL, GameManager.Instance.itemSlot2);
		Assert.False(GameObject.Find("Boost1").GetComponent<UICheckboxTowSelect>().isChecked);
		Player.Tap("Boost2");
		Assert.Equal(GameManager.bulletOption.DOG, GameManager.Instance.itemSlot2);

		// With no free credit left, a booster costs coins; past the coins the label shows the shortfall.
		DataManager.Instance.m_curDogCount.Value = 0;
		Player.Frame();
		// Both labels fit a dog cost of 700: 1000 - 700 = 300 in normal colour, then 100 - 700 =
		// -600 in red.
		Assert.Equal("300", Play.Text("Coin Label"));
		DataManager.Instance.myMoney.Value = 100;
		Player.Frame();
		Assert.Equal("- 600", Play.Text("Coin Label"));
		Assert.Equal(Color.red, GameObject.Find("Coin Label").GetComponent<UILabel>().color);
	}

	[Fact]
	public void UpgradeAmmoUpToFiveAndShortagePopup()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Upgrade Button");
		Assert.Equal("Upgrade this ammo?", Play.Text("Explanation Label"));
		// The first upgrade takes the coins from 1000 to 750, a cost of 250; the next price shown
		// is 500 and one pip lights.
		Player.Tap("Submit Button");
		Assert.Equal(1, DataManager.Instance.GetWeaponLevel(0));
		Assert.Equal(750, DataManager.Instance.myMoney.Value);
		Assert.Equal("500", Play.Text("Upgrade Price Label"));
		Assert.True(Play.Shown("Upgrade Pip1"));
		Assert.False(Play.Shown("Upgrade Pip2"));

		Player.Wait(0.1f);
		// With 400 coins, below the price of 500, the popup offers the shop and Submit opens the
		// coin panel.
		DataManager.Instance.myMoney.Value = 400;
		Player.Tap("Upgrade Button");
		Assert.Equal("Coin is not enough. Go to the shop?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.True(Play.Shown("Buy Coin Panel"));

		DataManager.Instance.myMoney.Value = 100000;
		// Four more upgrades reach level 5 for 500 + 1500 + 2500 + 5000 = 9500 coins; at the top
		// level the price label is disabled and the popup has no Submit button.
		for (int i = 0; i < 4; i++)
		{
			Player.Tap("Upgrade Button");
			Player.Tap("Submit Button");
			Player.Wait(0.1f);
		}
		Assert.Equal(5, DataManager.Instance.GetWeaponLevel(0));
		Assert.Equal(100000 - 500 - 1500 - 2500 - 5000, DataManager.Instance.myMoney.Value);
		Assert.False(GameObject.Find("Upgrade Price Label").GetComponent<UILabel>().enabled);
		Player.Tap("Upgrade Button");
		Assert.False(Play.Shown("Submit Button"));
	}

	[Fact]
	public void StartRoundChargesAndRefusesWithoutSlingshotsOrCoins()
	{
		Play.Start();
		Play.ToLobby();
		// One free triple-shot credit and no bomb credit, so only the bomb is paid for when the
		// round starts.
		DataManager.Instance.m_curMultiCount.Value = 1;
		Player.Tap("Boost1");
		DataManager.Instance.m_curBombCount.Value = 0;
		Player.Tap("Boost4");

		DataManager.Instance.m_numSlingshot.Value = 0;
		// With no slingshots the slingshot shortage popup comes first, even though the coins would
		// cover the round.
		Player.Tap("Start Button");
		Assert.Equal("Slingshot is not enough. Go to the shop?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.True(Play.Shown("Buy Slingshot Panel"));
		Player.Tap("InApp Close Button");

		DataManager.Instance.m_numSlingshot.Value = 5;
		// With slingshots back but only 400 coins the round is refused for coins, so its charge is
		// above 400.
		DataManager.Instance.myMoney.Value = 400;
		Player.Tap("Start Button");
		Assert.Equal("Coin is not enough. Go to the shop?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.True(Play.Shown("Buy Coin Panel"));
		Player.Tap("InApp Close Button");

		DataManager.Instance.myMoney.Value = 1000;
		// With 1000 coins the round starts: 500 coins are taken, one slingshot is used and the
		// free shot credit drops to 0.
		Player.Tap("Start Button");
		Assert.Contains("scene: UI Game", Player.Look());
		Assert.Equal(500, DataManager.Instance.myMoney.Value);
		Assert.Equal(4, DataManager.Instance.m_numSlingshot.Value);
		Assert.Equal(0, DataManager.Instance.m_curMultiCount.Value);
		Assert.Equal(0, DataManager.Instance.m_curBombCount.Value);

		// The last free credit is spent: the next round with the same boosters pays for both.
		Player.Tap("Pause Button");
		Player.Tap("Back Main Button");
		DataManager.Instance.myMoney.Value = 1000;
		Player.Tap("Start Button");
		// Both boosters are now paid: 1000 to 200 is 800, which fits 300 for the triple shot
		// beside the 500 for the bomb.
		Assert.Equal(200, DataManager.Instance.myMoney.Value);
		Assert.Equal(0, DataManager.Instance.m_curMultiCount.Value);
	}
}
