/*
 * Fills the static lists that the sign-in service would fill, namely UIRankManager.m_rankList,
 * UIRequestManager.m_friendList and UIUserInfo.m_userInfo. It then checks the lobby rows, badges,
 * paging and profile images built from them. Player.Tap returns false for a button that does not
 * take the tap, which shows that send and invite buttons are disabled. Images come from small PNG
 * files written to the temp folder, and textures are compared only by width.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Writes a PNG signature and header that hold only the size. Width and height are cast to
	/// byte, so only 0 to 255 fit, and the file name depends on width alone, so two calls with the
	/// same width write to the same file.
	/// </summary>
	static string Png(int width, int height)
	{
		string path = Path.Combine(Path.GetTempPath(), "picture-" + width + ".png");
		File.WriteAllBytes(path, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, (byte)width, 0, 0, 0, (byte)height });
		return path;
	}

	/// <summary>
	/// The nickname also serves as MDN, so a tapped row can be recognized by its name.
	/// </summary>
	static RankList Row(string name, string point, string ranking, string mine, string message)
	{
		RankList row = new RankList();
		row.nickName = name;
		row.point = point;
		row.ranking = ranking;
		row.imageUrl = "null";
		row.isMine = mine;
		row.messageYN = message;
		row.MDN = name;
		return row;
	}

	[Fact]
	public void RankRowsAndBadgesFromTheSignInService()
	{
		Play.Start();
		// Waits out the splash but follows the service path: not a guest and m_isInvokeTstore set,
		// so Tap To Play shows the loading spinner and builds the rank grid.
		Player.Wait(3.8f);
		UIController.Instance.m_isGuest = false;
		UIController.Instance.m_isInvokeTstore = true;
		// Four rows; the row marked mine has the point text "5000 pts", and bestScore is expected
		// to become 5000 from it.
		UIRankManager.m_rankList = new RankList[]
		{
			Row("Ann", "1234567", "1", "N", "Y"), Row("Me", "5000 pts", "2", "Y", "Y"), Row("Bob", "300", "3", "N", "N"), Row("Cy", "20", "4", "N", "Y")
		};
		Player.Tap("Tap To Play");
		Assert.True(Play.Shown("Loading Spinner"));
		Transform grid = GameObject.Find("Rank Grid").transform;
		Assert.Equal(4, grid.childCount);
		// Scores get separators, 1234567 becoming 1,234,567; the top rows get ranking badges and
		// row four gets none.
		Assert.Equal("1,234,567", grid.GetChild(0).FindChild("Rank Score Label").GetComponent<UILabel>().text);
		Assert.Equal("rank_1st", grid.GetChild(0).FindChild("Ranking Background").GetComponent<UISprite>().spriteName);
		Assert.Equal("rank_list1_1", grid.GetChild(0).FindChild("Rank Background").GetComponent<UISprite>().spriteName);
		Assert.Equal("rank_list2_2", grid.GetChild(2).FindChild("Rank Background").GetComponent<UISprite>().spriteName);
		Assert.False(grid.GetChild(3).FindChild("Ranking Background").GetComponent<UISprite>().enabled);
		Assert.Equal(5000, DataManager.Instance.bestScore.Value);

		Transform badges = GameObject.Find("Badge Grid").transform;
		// Ten badge slots: the fourth shows rank_4 and the tenth is empty.
		Assert.Equal(10, badges.childCount);
		Assert.Equal("rank_4", badges.GetChild(3).GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.Equal("rank_empty", badges.GetChild(9).GetChild(0).GetComponent<UISprite>().spriteName);

		// Back in the lobby the friend ranking is shown: sending slingshots and message switches.
		Play.StartRound();
		Player.Tap("Pause Button");
		Player.Tap("Back Main Button");
		Assert.Equal(4, grid.childCount);
		Transform me = grid.GetChild(1).FindChild("Send Slingshot Button");
		Assert.Equal("tweaker_on", me.FindChild("Send Slingshot Button Sprite").GetComponent<UISprite>().spriteName);
		// Sending from row 1 switches its sprite from tweaker_on to tweaker_off, Bob's row
		// (message N) does not take the tap, and tapping Ann's row stores her MDN and shows the
		// boast label.
		Player.Tap(me.gameObject);
		Assert.Equal("tweaker_off", me.FindChild("Send Slingshot Button Sprite").GetComponent<UISprite>().spriteName);
		Assert.False(Player.Tap(grid.GetChild(2).FindChild("Send Slingshot Button").gameObject));
		Player.Tap(grid.GetChild(0).FindChild("Send Slingshot Button").gameObject);
		Assert.Equal("Ann", UIController.Instance.m_MDN);
		Assert.True(grid.GetChild(0).FindChild("Boast Label").gameObject.activeSelf);
	}

	[Fact]
	public void RequestListPagesInBatchesOfTwenty()
	{
		Play.Start();
		Play.ToLobby();
		// 45 friends, and only Friend1 is marked not invitable; the first batch makes 20 rows.
		UIRequestManager.m_friendList = new FriendList[45];
		for (int i = 0; i < 45; i++)
		{
			UIRequestManager.m_friendList[i].nickName = "Friend" + i;
			UIRequestManager.m_friendList[i].imageUrl = "null";
			UIRequestManager.m_friendList[i].InvitationYN = i == 1 ? "N" : "Y";
			UIRequestManager.m_friendList[i].InvitedYN = "N";
		}
		Player.Tap("Request Button");
		Transform grid = GameObject.Find("Request Grid").transform;
		Assert.Equal(20, grid.childCount);
		Assert.Equal("[3abeff]Friend0[-]", grid.GetChild(0).FindChild("Request Name Label").GetComponent<UILabel>().text);
		// Friend1's invite button does not take the tap, and inviting Friend2 turns its sprite to
		// sendx.
		Assert.False(Player.Tap(grid.GetChild(1).FindChild("Invite Friend Button").gameObject));
		Player.Tap(grid.GetChild(2).FindChild("Invite Friend Button").gameObject);
		Assert.Equal("sendx", grid.GetChild(2).FindChild("Invite Friend Button/Invite Friend Button Sprite").GetComponent<UISprite>().spriteName);

		// Moving the list far down, with two frames to react, adds the next 20 rows (40 of 45) and
		// keeps only rows 7 to 17 active.
		GameObject.Find("Request List").transform.localPosition = new Vector3(0f, 1000f, 0f);
		Player.Frame();
		Player.Frame();
		Assert.Equal(40, grid.childCount);
		Assert.False(grid.GetChild(6).gameObject.activeSelf);
		Assert.True(grid.GetChild(7).gameObject.activeSelf);
		Assert.True(grid.GetChild(17).gameObject.activeSelf);
		Assert.False(grid.GetChild(18).gameObject.activeSelf);

		// Hidden with the lobby and shown again: the rows are made anew, each once, and page on.
		Play.StartRound();
		Player.Tap("Pause Button");
		Player.Tap("Back Main Button");
		Player.Frame();
		// Still 40 rows, the last being Friend39, so showing the lobby again did not add rows
		// twice.
		Assert.Equal(40, grid.childCount);
		Assert.Equal("[3abeff]Friend39[-]", grid.GetChild(39).FindChild("Request Name Label").GetComponent<UILabel>().text);
		Player.Tap("Request Close Button");
		Assert.False(Play.Shown("Request Grid"));
	}

	[Fact]
	public void UserInfoAndProfilePictureChoice()
	{
		Play.Start();
		Play.ToLobby();
		// The 10 px image goes into User Picture, and messageYN Y checks the invite checkbox.
		UserInfo me = new UserInfo();
		me.nickName = "Me";
		me.imageUrl = Png(10, 10);
		me.messageYN = "Y";
		UIUserInfo.m_userInfo = me;
		Player.Tap("Option Button");
		PanelOption.Instance.CreatePanelUserInfo();
		Player.Frame();
		Assert.Equal("Me", Play.Text("User Name Label"));
		Assert.Equal(10, GameObject.Find("User Picture").GetComponent<UITexture>().mainTexture.width);
		Assert.True(GameObject.Find("Message Invite Button").GetComponent<UICheckbox>().isChecked);
		// Edit Image shows the loading spinner, which is closed here with
		// CreateLoadingPanel(false).
		Player.Tap("Edit Image Button");
		Assert.True(Play.Shown("Loading Spinner"));
		UIController.Instance.CreateLoadingPanel(false);

		// Even though imageId a matches the first basic image, the preview shows the user's own 10
		// px picture. Choosing BasicImage 1 selects id b and its 30 px image, and Complete copies
		// that image to User Picture.
		UIController.Instance.imageId = "a";
		UIImageSelect.basicImageUrl = new string[] { Png(20, 20), Png(30, 30), null };
		UIImageSelect.basicImageId = new string[] { "a", "b", "c" };
		UIUserInfo.Instance.CreatePanelImageSelect();
		Player.Frame();
		Assert.Equal(10, GameObject.Find("Profile Image").GetComponent<UITexture>().mainTexture.width);
		Player.Tap("BasicImage 1");
		Assert.Equal("b", UIImageSelect.mImgId);
		Assert.Equal(30, GameObject.Find("Profile Image").GetComponent<UITexture>().mainTexture.width);
		Player.Tap("Image Complete Button");
		Assert.Equal(30, GameObject.Find("User Picture").GetComponent<UITexture>().mainTexture.width);
	}
}
