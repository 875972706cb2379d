/*
 * Walks through the lobby shop panels: slingshots and coins bought with wool, and wool bought
 * through the store, with the banner shown while the shop is open. Wool purchases credit only when
 * AndroidJavaObject.MakeNextPurchasePaid was called before, and that call covers one purchase.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void TabsTradeWoolForSlingshotsAndCoinsWithBannerAndShortage()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Slingshot Plus Button");
		Assert.True(AdlibPlugin.isBannerShown);
		// The Slingshot2 offer reads x12.
		Assert.Equal("x12", GameObject.Find("Slingshot2/Count Label").GetComponent<UILabel>().text);
		// With 0 wool a purchase turns into a shortage prompt, whose Submit opens the wool panel
		// on its tab.
		Player.Tap("Button1");
		Assert.Equal("Wool is not enough. Go to the shop?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.True(Play.Shown("Buy Wool Panel"));
		Assert.True(GameObject.Find("Wool Tab").GetComponent<UICheckbox>().isChecked);

		// With 20 wool, 5 slingshots cost 5 wool: slingshots go from 5 to 10 and wool drops to 15.
		DataManager.Instance.myWool.Value = 20;
		Player.Tap("Slingshot Tab");
		Player.Tap("Button1");
		Assert.Equal("Buy 5 slingshots with 5 wool?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.Equal(10, DataManager.Instance.m_numSlingshot.Value);
		Assert.Equal(15, DataManager.Instance.myWool.Value);

		Player.Tap("Coin Tab");
		Assert.False(Play.Shown("Buy Slingshot Panel"));
		// On the coin tab Cancel changes nothing, and Submit trades 10 wool for 5000 coins, 1000
		// to 6000.
		Player.Tap("Button1");
		Player.Tap("Cancel Button");
		Assert.Equal(15, DataManager.Instance.myWool.Value);
		Player.Tap("Button1");
		Player.Tap("Submit Button");
		Assert.Equal(6000, DataManager.Instance.myMoney.Value);
		Assert.Equal(5, DataManager.Instance.myWool.Value);

		Player.Tap("InApp Close Button");
		Assert.False(AdlibPlugin.isBannerShown);
	}

	[Fact]
	public void BuyingWoolIsUnpaidUnlessTheStoreAnswersPaid()
	{
		Play.Start();
		Play.ToLobby();
		Player.Tap("Wool Plus Button");
		Assert.Equal("$ 1.99", GameObject.Find("Wool1/Price Label").GetComponent<UILabel>().text);
		// Without a paid answer from the store, Submit leaves wool at 0.
		Player.Tap("Button2");
		Assert.Equal("Buy 60 wool for $4.99?", Play.Text("Explanation Label"));
		Player.Tap("Submit Button");
		Assert.Equal(0, DataManager.Instance.myWool.Value);

		// Only the next purchase is paid: 60 wool once, and a repeat leaves it at 60.
		AndroidJavaObject.MakeNextPurchasePaid();
		Player.Tap("Button2");
		Player.Tap("Submit Button");
		Assert.Equal(60, DataManager.Instance.myWool.Value);
		Player.Tap("Button2");
		Player.Tap("Submit Button");
		Assert.Equal(60, DataManager.Instance.myWool.Value);
	}
}
