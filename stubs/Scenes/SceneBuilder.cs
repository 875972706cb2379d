// Stand-in for the scene and prefab files (engine data, not written): builds in code just the
// objects that the scripts look up or bind, with their names, tags, components, colliders and
// inspector references, blank art, and the chosen numbers kept here as scene data.
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	const int UI = 5;

	/// <summary>Builds every scene root and prefab; nothing gets a message until the load at the end.</summary>
	public static void Build()
	{
		Engine.s_suspended = true;

		GameObject popupPos = Ui("Popup Pos", null);
		Ui("Panel User Info Pos", null);
		Ui("Panel Image Select Pos", null);
		Go("Main Camera", null).AddComponent<Camera>().transform.position = new Vector3(0f, 5f, -10f);

		UIController ui = Go("UI Controller", null, UI).AddComponent<UIController>();
		ui.m_panelPos = popupPos;
		ui.m_loadingProgressLabel = Label(ui.gameObject, "Loading Label", "");
		ui.m_panelHelpPrefab = HelpPrefab();
		ui.m_panelLoadingPrefab = Prefab("Panel Loading", UI);
		Ui("Loading Spinner", ui.m_panelLoadingPrefab);
		ui.m_panelLoadingPrefab.AddComponent<UILoading>().m_loading = ui.m_panelLoadingPrefab.transform.GetChild(0).gameObject;

		GameObject managers = Go("gameManager", null);
		GameManager gm = managers.AddComponent<GameManager>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		for (int i = 0; i < sound.bgmClips.Length; i++)
			sound.bgmClips[i] = new AudioClip();
		for (int i = 0; i < sound.effectClips.Length; i++)
			sound.effectClips[i] = new AudioClip();
		ScoreManager score = managers.AddComponent<ScoreManager>();
		score.wolfScores = new int[] { 100, 150, 120, 500, 200 };
		score.wolfCoins = new int[] { 10, 15, 12, 50, 20 };
		score.foxScore = 300;
		score.foxCoin = 30;
		score.comboBonusScore = 10;
		gm.enemyGenTime = 3f;
		gm.enemyGenTimeStep = 0.25f;
		gm.enemyGenTimeMin = 1f;
		gm.wolfLevelRate = 0.2f;
		gm.swatHeight = 8f;
		gm.expPerScore = 0.05f;
		gm.foxSpeed = 3f;
		gm.dogSpeed = 10f;

		EffectManager effects = Go("effectManager", null).AddComponent<EffectManager>();
		string[] effectNames = { "Hit Effect", "Bomb Effect", "Sheep Touch Effect", "Dog Dust Effect", "MISS", "Sheep Plus Effect", "Egg Hit Effect" };
		for (int i = 0; i < effectNames.Length; i++)
			effects.effectPrefabs[i] = Prefab(effectNames[i], 0);
		effects.effectPrefabs[(int)EffectManager.EFFECT.MISS].AddComponent<MissScript>();

		Go("Timer", null).AddComponent<TimerScript>();
		SlingshotManager slingshots = Go("Slingshot Manager", null).AddComponent<SlingshotManager>();
		slingshots.ADD_SLINGSHOT_TIME = 300;
		UIFontManager fonts = Go("UI Font Manager", null).AddComponent<UIFontManager>();
		fonts.m_fonts = new UIFont[] { Named(new UIFont(), "Korean Font"), Named(new UIFont(), "English Font"), Named(new UIFont(), "Japanese Font"), Named(new UIFont(), "Chinese Font") };

		ChangeDayScript day = Go("bg3", null).AddComponent<ChangeDayScript>();
		day.gameObject.AddComponent<Animation>();
		day.bgTextures = new Texture2D[] { Named(new Texture2D(4, 4), "day"), Named(new Texture2D(4, 4), "night") };
		Go("firefly", day.gameObject);
		Mesh("bg1", day.gameObject);
		Mesh("bg2", day.gameObject);

		ItemManager items = Go("itemManager", null).AddComponent<ItemManager>();
		items.itemPrefabs = new GameObject[] { Prefab("Item Stone", 0), Prefab("Item Whistle", 0), Prefab("Item PowerUp", 0), Prefab("Item Radio", 0) };
		items.pulsePrefab = Prefab("Pulse", 0);
		items.pulsePrefab.AddComponent<Renderer>().sharedMaterial = new Material();
		items.pulsePrefab.AddComponent<PulseScript>();
		items.itemEffectTime = 5f;

		// Unity loads each scene from its own file. Here every scene is built at once as an
		// inactive root, and a root that is active stands for the current scene, which is how
		// Player.Look reports it.
		ui.m_sceneRoots = new GameObject[]
		{
			Root("UI SKP Logo").AddComponent<UISKPLogoController>().gameObject,
			Root("UI Logo").AddComponent<UILogoController>().gameObject,
			BuildTitle(),
			BuildLobby(),
			BuildGame(gm),
			BuildGameOver()
		};

		Engine.s_suspended = false;
		foreach (GameObject go in Engine.s_objects.ToArray())
		{
			if (go.transform.parent == null)
				Engine.Refresh(go);
		}
	}

	static GameObject BuildTitle()
	{
		GameObject root = Root("UI Title");
		UITitleController title = root.AddComponent<UITitleController>();
		title.m_tapToPlayLabel = Label(root, "Tap To Play Label", "");
		title.m_tapToPlayLabel.gameObject.AddComponent<UILocalizeFont>();
		Set(title, "_objectTitleKo", Ui("Title Ko", root));
		Set(title, "_objectTitleEn", Ui("Title En", root));
		Button(root, "Tap To Play", root, "StartLobby");
		return root;
	}

	static GameObject BuildLobby()
	{
		GameObject root = Root("UI Lobby Controller");
		UILobbyController lobby = root.AddComponent<UILobbyController>();

		GameObject gili = Ui("Gili", root);
		gili.AddComponent<Animation>();
		Transform bone = gili.transform;
		foreach (string part in "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/bullet".Split('/'))
			bone = Ui(part, bone.gameObject).transform;
		foreach (string model in new string[] { "bullet_3", "egg", "fruit", "bullet_2", "bullet_1", "tool" })
		{
			GameObject m = Ui(model, bone.gameObject);
			if (model == "fruit" || model == "tool")
			{
				for (int i = 1; i <= 3; i++)
					Ui(model + i, m);
			}
		}
		lobby.m_gili = gili;
		lobby.m_equipSprite1 = Sprite(root, "Equip Sprite1", "bullet_button1").gameObject;
		lobby.m_equipSprite2 = Sprite(root, "Equip Sprite2", "bullet_button1").gameObject;

		lobby.m_characterLevel = Ui("Character Level", root);
		Label(lobby.m_characterLevel, "Count", "");
		Label(lobby.m_characterLevel, "Percent Count", "");
		Ui("Progress Bar", lobby.m_characterLevel).AddComponent<UISlider>();

		// 랭킹 / 새총 패널
		GameObject rankPanel = Ui("Rank Slingshot Panel", root);
		rankPanel.AddComponent<TweenPosition>().enabled = false;
		lobby.m_rankSlinghshotPanel = rankPanel;
		UIRankManager rank = Ui("Rank Panel", rankPanel).AddComponent<UIRankManager>();
		rank.m_rankGrid = Ui("Rank Grid", rank.gameObject);
		rank.m_rankGrid.AddComponent<UIGrid>();
		rank.m_rankPrefeb = RankRowPrefab();
		lobby.m_friendRankingButton = Ui("Friend Ranking Button", rankPanel);
		lobby.m_friendRankingButton.AddComponent<UICheckbox>();
		lobby.m_friendRankingButton.AddComponent<UIEventListener>();
		lobby.m_totalRankingButton = Ui("Total Ranking Button", rankPanel);
		lobby.m_totalRankingButton.AddComponent<UICheckbox>();
		lobby.m_totalRankingButton.AddComponent<UIEventListener>();
		UISlingshot slingshotPanel = Ui("Slingshot Panel", rankPanel).AddComponent<UISlingshot>();
		slingshotPanel.m_slingshots = new GameObject[5];
		for (int i = 0; i < 5; i++)
			slingshotPanel.m_slingshots[i] = Sprite(slingshotPanel.gameObject, "Slingshot Icon" + (i + 1), "slingshot").gameObject;
		slingshotPanel.m_addSlingshotTime = Label(slingshotPanel.gameObject, "Slingshot Time Label", "");
		PopupListScript badges = Ui("Badge List", rankPanel).AddComponent<PopupListScript>();
		GameObject badgePanel = Ui("Badge Panel", badges.gameObject);
		badgePanel.AddComponent<UIDraggablePanel>();
		badges.rootGrid = Ui("Badge Grid", badgePanel);
		badges.rootGrid.AddComponent<UIGrid>();
		badges.itemPrefab = Prefab("Badge Row", UI);
		Sprite(badges.itemPrefab, "Badge Sprite", "");

		lobby.m_shopPanel = Ui("Shop Panel", root);
		lobby.m_shopPanel.AddComponent<TweenPosition>().enabled = false;
		BuildShop(lobby.m_shopPanel, gili);

		lobby.m_inappPanel = BuildInApp(root);

		Menu menu = Ui("Menu", root).AddComponent<Menu>();
		menu.m_optionButtonEL = Listener(menu.gameObject, "Option Button");
		menu.m_statsButtonEL = Listener(menu.gameObject, "Stats Button");
		menu.m_moreGameButtonEL = Listener(menu.gameObject, "More Game Button");
		menu.m_GameCenterButtonEL = Listener(menu.gameObject, "Game Center Button");
		menu.m_panelOptionPos = Ui("Option Pos", root);
		menu.m_panelStatsPos = Ui("Stats Pos", root);
		menu.m_panelOptionPrefeb = OptionPrefab();
		menu.m_panelStatsPrefab = StatsPrefab();

		Button(root, "Start Button", root, "StartGame");
		Button(root, "Shop Button", root, "ShowShop");
		Button(root, "Rank Button", root, "ShowRank");
		Button(root, "Slingshot Plus Button", root, "ShowSlingshotInAppPanel");
		Button(root, "Coin Plus Button", root, "ShowCoinInAppPanel");
		Button(root, "Wool Plus Button", root, "ShowWoolInAppPanel");

		GameObject requestPanel = Ui("Request Panel", root);
		requestPanel.SetActive(false);
		Ui("Request Button", root).AddComponent<UIButtonActivate>().target = requestPanel;
		UIRequestManager requests = Ui("Request List", requestPanel).AddComponent<UIRequestManager>();
		requests.m_requestPanel = requestPanel;
		requests.m_requestGrid = Ui("Request Grid", requests.gameObject);
		requests.m_buttonClick = Listener(requestPanel, "Request Close Button");
		requests.m_kakaoFriendInviteButtonEL = Listener(requestPanel, "Invite Button");
		requests.m_requestPrefeb = Prefab("Request Row", UI);
		UIRequest row = requests.m_requestPrefeb.AddComponent<UIRequest>();
		row.m_pictrueSprite = Ui("Request Picture", row.gameObject);
		row.m_pictrueSprite.AddComponent<UITexture>();
		row.m_nameLabel = Label(row.gameObject, "Request Name Label", "");
		row.m_requestButton = SendButton(row.gameObject, "Invite Friend Button");
		row.m_requestButtonListener = row.m_requestButton.GetComponent<UIEventListener>();
		return root;
	}

	static void BuildShop(GameObject shopPanel, GameObject gili)
	{
		UIShopController shop = Ui("UI Choose Controller", shopPanel).AddComponent<UIShopController>();
		GameObject go = shop.gameObject;
		shop.m_gili = gili;
		shop.m_Stones = new UICheckbox[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject stone = Ui("Stone" + (i + 1), go);
			shop.m_Stones[i] = stone.AddComponent<UICheckbox>();
			Label(stone, "Coin", "");
			Sprite(stone, "Lock", "lock");
			Sprite(stone, "Sprite", "coin");
		}
		shop.m_Stones[0].gameObject.AddComponent<UIButtonMessage>();
		Message(shop.m_Stones[0].gameObject, go, "ChooseStone0");
		string[] boostSprites = { "skill_shot", "skill_dog", "skill_pen", "skill_bomb" };
		shop.m_ChooseBoosts = new UICheckboxTowSelect[4];
		shop.m_bulletCounts = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject boost = Ui("Boost" + (i + 1), go);
			shop.m_ChooseBoosts[i] = boost.AddComponent<UICheckboxTowSelect>();
			shop.m_ChooseBoosts[i].checkSprite = Sprite(boost, "Check", boostSprites[i]);
			Label(boost, "Coin", "");
			boost.AddComponent<UIButtonMessage>();
			Message(boost, go, "ChooseBoost" + (i + 1));
			shop.m_bulletCounts[i] = Label(go, "Boost Count" + (i + 1), "").gameObject;
		}
		shop.chooseSlot1 = ChooseSlot(go, "Choose Slot1");
		shop.chooseSlot2 = ChooseSlot(go, "Choose Slot2");
		shop.m_spriteStones = Sprite(go, "Stone Sprite", "").gameObject;
		shop.m_stonePrices = new int[6];
		shop.m_choosePrices = new int[4];
		shop.m_slot1Count = Label(go, "Slot1 Count", "").gameObject;
		shop.m_slot2Count = Label(go, "Slot2 Count", "").gameObject;
		shop.m_coinLabel = Label(go, "Coin Label", "");
		shop.m_woolLabel = Label(go, "Wool Label", "");
		shop.m_bulletUpgrades = new GameObject[5];
		shop.m_bulletUpgradeParticlePos = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			shop.m_bulletUpgrades[i] = Sprite(go, "Upgrade Pip" + (i + 1), "star").gameObject;
			shop.m_bulletUpgradeParticlePos[i] = Ui("Upgrade Particle Pos" + (i + 1), go);
		}
		shop.m_bulletUpgradeParticle = Prefab("Upgrade Particle", UI);
		shop.m_bulletUpgradePriceSprite = Sprite(go, "Upgrade Price Sprite", "coin").gameObject;
		shop.m_bulletUpgradePriceLabel = Label(go, "Upgrade Price Label", "");
		shop.m_bulletUpgradeSprite = Sprite(go, "Upgrade Sprite", "");
		shop.m_bulletUpgradeButtonEL = Listener(go, "Upgrade Button");
		Button(go, "Back Button", go, "BackButtonActivity");
	}

	static GameObject ChooseSlot(GameObject parent, string name)
	{
		GameObject slot = Ui(name, parent);
		slot.AddComponent<UICheckbox>().checkSprite = Sprite(slot, "Check", "");
		slot.AddComponent<UIButtonMessage>();
		Message(slot, parent, "ChooseSlot");
		return slot;
	}

	static GameObject BuildInApp(GameObject lobby)
	{
		GameObject panel = Ui("InApp Panel", lobby);
		panel.SetActive(false);
		InAppManager inApp = panel.AddComponent<InAppManager>();
		inApp.m_buySlingshotTap = Tab(panel, "Slingshot Tab", lobby, "ShowSlingshotInAppPanel");
		inApp.m_buyCoinTap = Tab(panel, "Coin Tab", lobby, "ShowCoinInAppPanel");
		inApp.m_buyWoolTap = Tab(panel, "Wool Tab", lobby, "ShowWoolInAppPanel");
		inApp.m_buySlingshotPanel = ShopGrid(panel, "Buy Slingshot Panel", "Slingshot");
		inApp.m_buySlingshotPanel.AddComponent<InAppSlingshot>();
		inApp.m_buyCoinPanel = ShopGrid(panel, "Buy Coin Panel", "Coin");
		inApp.m_buyCoinPanel.AddComponent<InAppCoin>();
		inApp.m_buyWoolPanel = ShopGrid(panel, "Buy Wool Panel", "Wool");
		inApp.m_buyWoolPanel.AddComponent<InAppWool>();
		UIButtonActivate close = Ui("InApp Close Button", panel).AddComponent<UIButtonActivate>();
		close.target = panel;
		close.state = false;
		return panel;
	}

	static UICheckbox Tab(GameObject parent, string name, GameObject target, string function)
	{
		UICheckbox tab = Ui(name, parent).AddComponent<UICheckbox>();
		tab.gameObject.AddComponent<UIButtonMessage>();
		Message(tab.gameObject, target, function);
		return tab;
	}

	static GameObject ShopGrid(GameObject parent, string name, string item)
	{
		GameObject panel = Ui(name, parent);
		GameObject grid = Ui("Grid", panel);
		for (int i = 1; i <= 4; i++)
		{
			GameObject slot = Ui(item + i, grid);
			Listener(slot, "Button" + i);
			Label(slot, "Count Label", "");
			Label(slot, "Price Label", "");
		}
		return panel;
	}

	static GameObject BuildGame(GameManager gm)
	{
		GameObject root = Root("UI Game");
		UIGameController game = root.AddComponent<UIGameController>();
		game.m_scoreLabel = Label(root, "Score Label", "").gameObject;
		game.m_labelSaveCount = Label(root, "Save Count Label", "").gameObject;
		game.m_labelWolfCount = Label(root, "Wolf Count Label", "").gameObject;
		game.m_stone = Slot(root, "Stone", "StoneSelect");
		game.m_slot1 = Slot(root, "Slot1", "Slot1Select");
		game.m_slot2 = Slot(root, "Slot2", "Slot2Select");
		game.m_slot1BulletCount = Label(root, "Slot1 Count Label", "").gameObject;
		game.m_slot2BulletCount = Label(root, "Slot2 Count Label", "").gameObject;
		game.m_baseStoneSlider = Ui("Stone Bar", root).AddComponent<UISlider>();
		game.m_waveLabel = Label(root, "Wave Label", "").gameObject;
		game.m_waveLabel.AddComponent<TweenPosition>().enabled = false;
		game.m_waveLabel.AddComponent<TweenRotation>().enabled = false;
		game.m_comboLabel = EffectLabel(root, "Combo Label");
		game.m_bonusScoreLabel = EffectLabel(root, "Bonus Score Label");
		game.m_bonusScoreLabel.AddComponent<TweenPosition>().enabled = false;
		game.m_GetCoinLabel = EffectLabel(root, "Get Coin Label");
		game.m_GetCoinLabel.AddComponent<TweenPosition>().enabled = false;
		game.m_GetCoinSprite = Sprite(root, "Get Coin Sprite", "coin").gameObject;
		game.m_GetCoinSprite.AddComponent<TweenPosition>().enabled = false;
		game.m_GetCoinSprite.AddComponent<TweenAlpha>().enabled = false;
		game.m_bulletPlusParticle = Ui("Bullet Plus Particle", root);
		game.m_bulletPlusParticle.AddComponent<ParticleEmitter>();

		game.m_pausePanel = Ui("Pause Panel", root);
		game.m_pausePanel.SetActive(false);
		game.m_pausePanel.AddComponent<UIPause>().m_helpButtonEL = Listener(game.m_pausePanel, "Help Button");
		Button(game.m_pausePanel, "Resume Button", root, "Resume").AddComponent<UIButtonActivate>().target = game.m_pausePanel;
		game.m_pausePanel.transform.FindChild("Resume Button").GetComponent<UIButtonActivate>().state = false;
		Button(game.m_pausePanel, "Back Main Button", root, "BackMain").AddComponent<UIButtonActivate>().target = game.m_pausePanel;
		game.m_pausePanel.transform.FindChild("Back Main Button").GetComponent<UIButtonActivate>().state = false;
		Button(root, "Pause Button", root, "Pause").AddComponent<UIButtonActivate>().target = game.m_pausePanel;

		gm.sheepAddPopupPos = root;
		gm.sheepAddPopupPrefab = Prefab("Panel Sheep Add", UI);
		gm.sheepAddPopupPrefab.AddComponent<SheepAddBuy>().m_sheepAddSlider = Ui("Sheep Add Slider", gm.sheepAddPopupPrefab).AddComponent<UISlider>();

		BuildWorld(Go("World", root), gm);
		return root;
	}

	static void BuildWorld(GameObject world, GameManager gm)
	{
		peegmoController peegmo = At(Go("peegmo", world), 0f, 0.5f, 0f).AddComponent<peegmoController>();
		peegmo.shootOffset = new Vector3(0f, 0f, 1f);
		peegmo.bulletSpeed = 20f;
		peegmo.minPullLength = 20f;
		peegmo.shotAngle = 15f;
		peegmo.bombRangeRate = 0.05f;

		gm.targets = new TargetPosScript[3];
		gm.sheepHomes = new Transform[3];
		gm.sheepPrefabs = new GameObject[3];
		gm.spawnPoints = new Transform[3];
		SoundManager.EFFECTLIST[] sheepSounds = { SoundManager.EFFECTLIST.SHEEP_BABY, SoundManager.EFFECTLIST.SHEEP_MOM, SoundManager.EFFECTLIST.SHEEP_DAD };
		for (int i = 0; i < 3; i++)
		{
			float x = (i - 1) * 4f;
			// The house's target lies flat on the ground: a SWAT comes down to the wolves' height.
			GameObject house = At(Go("House" + (i + 1), world, 0, "targetPos"), x, 0f, 1.5f);
			house.AddComponent<BoxCollider>().size = new Vector3(2f, 0.2f, 3f);
			gm.targets[i] = house.AddComponent<TargetPosScript>();
			gm.targets[i].targetNum = i;
			gm.sheepHomes[i] = At(Go("Sheep Home" + (i + 1), world), x, 1f, 3f).transform;
			gm.sheepPrefabs[i] = Prefab("Sheep" + (i + 1), 0);
			gm.sheepPrefabs[i].tag = "sheep";
			gm.sheepPrefabs[i].AddComponent<BoxCollider>();
			SheepScript sheep = gm.sheepPrefabs[i].AddComponent<SheepScript>();
			sheep.sheepSound = sheepSounds[i];
			sheep.carryOffset = new Vector3(0f, 1f, 0f);
			gm.spawnPoints[i] = At(Go("Spawn" + (i + 1), world), (i - 1) * 6f, 0.5f, 30f).transform;
		}
		At(Go("Respawn", world, 0, "Respawn"), 0f, 0.5f, 30f).AddComponent<BoxCollider>().size = new Vector3(20f, 4f, 4f);
		At(Go("backWall", world, 0, "backWall"), 0f, 0f, 45f).AddComponent<BoxCollider>().size = new Vector3(80f, 40f, 1f);
		// The field's sides end a shot as the back wall does.
		At(Go("leftWall", world, 0, "backWall"), -40.5f, 0f, 22f).AddComponent<BoxCollider>().size = new Vector3(1f, 40f, 48f);
		At(Go("rightWall", world, 0, "backWall"), 40.5f, 0f, 22f).AddComponent<BoxCollider>().size = new Vector3(1f, 40f, 48f);
		gm.heliRespwan = At(Go("heliRespwan", world), 12f, 8f, 3f).transform;
		gm.heliStop = At(Go("heliStop", world), 0f, 8f, 3f).transform;
		gm.heliDestroy = At(Go("heliDestroy", world), -12f, 8f, 3f).transform;
		gm.foxSpawn = At(Go("Fox Spawn", world), -6f, 0.5f, 6f).transform;
		gm.foxSpawn.rotation = Quaternion.AngleAxis(20f, Vector3.up);
		gm.dogSpawn = At(Go("Dog Spawn", world), 0f, 0.5f, 1f).transform;

		GameObject healthBar = Prefab("Health Bar", 0);
		healthBar.AddComponent<GUITexture>();
		Go("Health Bar Frame", healthBar).AddComponent<GUITexture>();
		healthBar.AddComponent<HealthBarManager>();
		GameObject helicopter = Body(Prefab("Helicopter", 0), null, Vector3.zero);
		helicopter.AddComponent("AudioSource");
		helicopter.AddComponent<HelgiScript>().helgiSpeed = 6f;
		string[][] meshes =
		{
			new string[] { "wolf_classic" },
			new string[] { "wolf_classic", "gili" },
			new string[] { "wolf_sheep1", "wolf_sheep2" },
			new string[] { "Bip001/Bip001 Pelvis" },
			new string[] { "wolf_classic", "swat wear", "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/night gogle" }
		};
		string[] wolfNames = { "Wolf Classic", "Wolf Gili", "Wolf Sheep", "Wolf Boss", "Wolf SWAT" };
		float[] wolfHP = { 70f, 140f, 140f, 420f, 70f };
		float[] wolfSpeed = { 2f, 2.5f, 2.2f, 1.2f, 3f };
		gm.wolfPrefabs = new GameObject[5];
		for (int kind = 0; kind < 5; kind++)
		{
			GameObject wolf = Body(Prefab(wolfNames[kind], 0), "enemy", new Vector3(1.2f, 1f, 1.2f));
			wolf.AddComponent<Animation>();
			foreach (string path in meshes[kind])
			{
				GameObject parent = wolf;
				foreach (string part in path.Split('/'))
					parent = parent.transform.FindChild(part) != null ? parent.transform.FindChild(part).gameObject : Mesh(part, parent);
			}
			enemyManager enemy = wolf.AddComponent<enemyManager>();
			enemy.enemyKind = kind;
			enemy.healthBarPrefab = healthBar;
			enemy.wolfHP = wolfHP[kind];
			enemy.speed = wolfSpeed[kind];
			enemy.aniSpdRate = 0.5f;
			enemy.skinTextures = new Texture2D[] { new Texture2D(4, 4), new Texture2D(4, 4), new Texture2D(4, 4), new Texture2D(4, 4) };
			enemy.helgiShadowPrefab = helicopter;
			gm.wolfPrefabs[kind] = wolf;
		}

		GameObject shadow = Prefab("Bullet Shadow", 0);
		GameObject pierceEffect = Prefab("Pierce Effect", 0);
		pierceEffect.AddComponent<EffectScript>();
		GameObject trail = Prefab("Bullet Trail", 0);
		string[] bulletNames = { "Bullet1", "Bullet2", "Bullet3", "Egg", "Fruit", "Tool" };
		peegmo.bulletPrefabs = new GameObject[6];
		for (int grade = 0; grade < 6; grade++)
		{
			GameObject bullet = Body(Prefab(bulletNames[grade], 0), "bullet", new Vector3(0.3f, 0.3f, 0.3f));
			bullet.AddComponent<Renderer>().sharedMaterial = new Material();
			if (grade == 2)
				Mesh("model", bullet);
			else if (grade >= 4)
			{
				for (int i = 1; i <= 3; i++)
					Mesh("model" + i, bullet);
			}
			BulletManager manager = bullet.AddComponent<BulletManager>();
			manager.ShadowPrefab = shadow;
			manager.effectPrefab = pierceEffect;
			bullet.AddComponent<BulletSupportScript>().supportPrefabs = new GameObject[] { trail, trail, trail, trail, trail, trail };
			peegmo.bulletPrefabs[grade] = bullet;
		}

		gm.foxPrefab = Body(Prefab("Fox", 0), "fox", new Vector3(1.5f, 1f, 1.5f));
		gm.foxPrefab.AddComponent<Animation>();
		Mesh("fox", gm.foxPrefab);
		gm.foxPrefab.AddComponent<FoxManager>().skinTextures = new Texture2D[] { new Texture2D(4, 4), new Texture2D(4, 4) };
		gm.dogPrefab = Body(Prefab("Dog", 0), "dog", new Vector3(2f, 1f, 1f));
		gm.dogPrefab.AddComponent<DogManager>();
	}

	static GameObject BuildGameOver()
	{
		GameObject root = Root("UI GameOver");
		UIGameOverController over = root.AddComponent<UIGameOverController>();
		over.m_gameResult = Ui("Game Result", root);
		GameObject result = over.m_gameResult;
		over.m_bestScoreCountLavel = Label(result, "Best Score Label", "");
		over.m_wolfCountLabel = Label(result, "Result Wolf Label", "");
		over.m_saveCountLabel = Label(result, "Result Save Label", "");
		over.m_levelCountLabel = Label(result, "Result Level Label", "");
		over.m_levelSlider = Ui("Result Level Bar", result).AddComponent<UISlider>();
		over.m_levelPercentCountLabel = Label(result, "Result Percent Label", "");
		over.m_scoreCountLabel = Label(result, "Result Score Label", "");
		over.m_levelBonusScoreCountLabel = Label(result, "Level Bonus Score Label", "");
		over.m_coinCountLabel = Label(result, "Result Coin Label", "");
		over.m_levelBonusCoinCountLabel = Label(result, "Level Bonus Coin Label", "");
		over.m_highScore = Ui("High Score", root);
		over.m_prevBestScoreCountLabel = Label(over.m_highScore, "Prev Best Score Label", "");
		over.m_highScoreCountLabel = Label(over.m_highScore, "High Score Label", "");
		over.m_scoreEffectCircle = Sprite(over.m_highScore, "Score Effect Circle", "circle").gameObject;
		over.m_scoreEffectLine = Sprite(over.m_highScore, "Score Effect Line", "line").gameObject;
		over.m_highScoreParticlePos = Ui("High Score Particle Pos", over.m_highScore);
		over.m_highScoreParticle = Prefab("High Score Particle", UI);
		over.m_levelUpEffectSprite = Sprite(root, "Level Up Sprite", "levelup").gameObject;
		Button(root, "Main Menu Button", root, "CallMainMenu");
		Button(root, "Choose Button", root, "CallMainMenu").AddComponent<UIButtonMessage>();
		Message(root.transform.FindChild("Choose Button").gameObject, root, "CallChoose");
		return root;
	}

	static GameObject HelpPrefab()
	{
		GameObject panel = Prefab("Panel Help", UI);
		UIHelp help = panel.AddComponent<UIHelp>();
		help.m_helpTextrue = Ui("Help Texture", panel).AddComponent<UITexture>();
		help.m_pageLabel = Label(panel, "Page Label", "");
		help.m_closeButtonEL = Listener(panel, "Return Button");
		help.tutoMents = new GameObject[5];
		for (int i = 0; i < 5; i++)
			help.tutoMents[i] = Label(panel, "Ment" + (i + 1), "").gameObject;
		return panel;
	}

	static GameObject OptionPrefab()
	{
		GameObject panel = Prefab("Panel Option", UI);
		PanelOption option = panel.AddComponent<PanelOption>();
		option.m_bgmSoundCheckbox = Ui("BGM Button", panel).AddComponent<UICheckbox>();
		option.m_bgmSoundEL = option.m_bgmSoundCheckbox.gameObject.AddComponent<UIEventListener>();
		option.m_effectSoundCheckbocx = Ui("Effect Button", panel).AddComponent<UICheckbox>();
		option.m_effectSoundEL = option.m_effectSoundCheckbocx.gameObject.AddComponent<UIEventListener>();
		option.m_closeEL = Listener(panel, "Option Close Button");
		option.m_helpButtonEL = Listener(panel, "Option Help Button");
		option.m_infoButtonEL = Listener(panel, "Info Button");
		option.m_versionLabel = Label(panel, "Version Label", "");
		option.m_panelUserInfoPrefeb = UserInfoPrefab();

		GameObject contact = Prefab("Panel Contact Info", UI);
		Label(contact, "Contact Label", "Contact us");
		// Unity's Resources.Load finds an asset by its path under a Resources folder. In this stub
		// the prefab is found only after its path is put into the Resources table here.
		Resources.s_assets["_UI/Prefeb/Panel Contact Info"] = contact;
		Resources.s_assets["_UI/Prefeb/Panel Popup"] = PopupPrefab();
		return panel;
	}

	static GameObject StatsPrefab()
	{
		GameObject panel = Prefab("Panel Stats", UI);
		UIStatsInfo stats = panel.AddComponent<UIStatsInfo>();
		stats.m_closeButtonEL = Listener(panel, "Stats Close Button");
		stats.levelLabel = Label(panel, "Stats Level Label", "");
		stats.gameCountLabel = Label(panel, "Stats Game Count Label", "");
		stats.bestScoreLabel = Label(panel, "Stats Best Score Label", "");
		stats.bestComboLabel = Label(panel, "Stats Best Combo Label", "");
		stats.bestWolfLabel = Label(panel, "Stats Best Wolf Label", "");
		stats.bestSheepLabel = Label(panel, "Stats Best Sheep Label", "");
		return panel;
	}

	static GameObject UserInfoPrefab()
	{
		GameObject panel = Prefab("Panel User Info", UI);
		UIUserInfo info = panel.AddComponent<UIUserInfo>();
		info.m_nameLabel = Label(panel, "User Name Label", "");
		info.m_pictrueSprite = Ui("User Picture", panel);
		info.m_pictrueSprite.AddComponent<UITexture>();
		info.m_editImageButtonEL = Listener(panel, "Edit Image Button");
		info.m_messageInvitCheckbox = Ui("Message Invite Button", panel).AddComponent<UICheckbox>();
		info.m_messageInvitButtonEL = info.m_messageInvitCheckbox.gameObject.AddComponent<UIEventListener>();
		info.m_editCompleteButtonEL = Listener(panel, "Edit Complete Button");
		info.m_closeButtonEL = Listener(panel, "User Info Close Button");

		GameObject select = Prefab("Panel Image Select", UI);
		UIImageSelect images = select.AddComponent<UIImageSelect>();
		images.m_basicImagePrefeb = Prefab("Basic Image", UI);
		images.m_basicImagePrefeb.AddComponent<UITexture>();
		images.m_basicImagePrefeb.AddComponent<UIEventListener>();
		images.m_albumImageButtonEL = Listener(select, "Album Image Button");
		images.m_imageCompleteButtonEL = Listener(select, "Image Complete Button");
		images.m_closeButtonEL = Listener(select, "Image Select Close Button");
		images.m_profileImage = Ui("Profile Image", select);
		images.m_profileImage.AddComponent<UITexture>();
		images.m_basicImageParentPos = Ui("Basic Image Pos", select);
		info.m_panelImageSelectPrefeb = select;
		return panel;
	}

	static GameObject PopupPrefab()
	{
		GameObject panel = Prefab("Panel Popup", UI);
		UIPopup popup = panel.AddComponent<UIPopup>();
		popup.titleLabel = Label(panel, "Title Label", "");
		popup.titleLabelKey = popup.titleLabel.gameObject.AddComponent<UILocalize>();
		popup.titleLabelKey.key = "Notice";
		popup.explanationLabel = Label(panel, "Explanation Label", "");
		popup.submitButton = Listener(panel, "Submit Button");
		popup.submitLabel = Label(popup.submitButton.gameObject, "Submit Label", "");
		popup.cancelButton = Listener(panel, "Cancel Button");
		popup.cancelLabel = Label(popup.cancelButton.gameObject, "Cancel Label", "");
		popup.cancelLabelKey = popup.cancelLabel.gameObject.AddComponent<UILocalize>();
		popup.cancelLabelKey.key = "Cancel";
		return panel;
	}

	static GameObject RankRowPrefab()
	{
		GameObject row = Prefab("Rank Row", UI);
		UIRank rank = row.AddComponent<UIRank>();
		rank.m_backgroundSprite = Sprite(row, "Rank Background", "");
		rank.m_rankingBackgroundSprite = Sprite(row, "Ranking Background", "");
		rank.m_rankingLabel = Label(row, "Ranking Label", "").gameObject;
		rank.m_pictrueSprite = Ui("Rank Picture", row);
		rank.m_pictrueSprite.AddComponent<UITexture>();
		rank.m_nameLabel = Label(row, "Rank Name Label", "");
		rank.m_scoreLabel = Label(row, "Rank Score Label", "");
		rank.m_sendSlingshotButton = SendButton(row, "Send Slingshot Button");
		rank.m_slingshotButtonListener = rank.m_sendSlingshotButton.GetComponent<UIEventListener>();
		rank.m_boastLabel = Label(row, "Boast Label", "").gameObject;
		return row;
	}

	// A button whose collider the scripts switch off, with the sprite it swaps.
	static UIButton SendButton(GameObject parent, string name)
	{
		GameObject go = Ui(name, parent);
		go.AddComponent<BoxCollider>();
		UIButton button = go.AddComponent<UIButton>();
		button.tweenTarget = Sprite(go, name + " Sprite", "").gameObject;
		go.AddComponent<UIEventListener>();
		return button;
	}

	static GameObject Slot(GameObject parent, string name, string function)
	{
		GameObject slot = Ui(name, parent);
		slot.AddComponent<UICheckbox>();
		slot.AddComponent<UIButtonMessage>();
		Message(slot, parent, function);
		Ui("Choose", slot).AddComponent<UISlicedSprite>();
		return slot;
	}

	static GameObject EffectLabel(GameObject parent, string name)
	{
		GameObject go = Label(parent, name, "").gameObject;
		go.AddComponent<Animation>();
		go.AddComponent<TweenAlpha>().enabled = false;
		return go;
	}

	static GameObject Body(GameObject go, string tag, Vector3 size)
	{
		if (tag != null)
		{
			go.tag = tag;
			go.AddComponent<BoxCollider>().size = size;
		}
		go.AddComponent<Rigidbody>();
		return go;
	}

	static GameObject Go(string name, GameObject parent, int layer = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.tag = tag;
		if (parent != null)
		{
			go.transform.m_parent = parent.transform;
			parent.transform.m_children.Add(go.transform);
		}
		return go;
	}

	static GameObject Ui(string name, GameObject parent) { return Go(name, parent, UI); }

	static GameObject Root(string name)
	{
		GameObject root = Ui(name, null);
		root.SetActive(false);
		return root;
	}

	static GameObject Prefab(string name, int layer)
	{
		GameObject go = Go(name, null, layer);
		go.m_isAsset = true;
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Mesh(string name, GameObject parent)
	{
		GameObject go = Go(name, parent, parent.layer);
		go.AddComponent<Renderer>().sharedMaterial = new Material();
		go.AddComponent<Animation>();
		return go;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Ui(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName)
	{
		UISprite sprite = Ui(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static UIEventListener Listener(GameObject parent, string name) { return Ui(name, parent).AddComponent<UIEventListener>(); }

	static GameObject Button(GameObject parent, string name, GameObject target, string function)
	{
		GameObject go = Ui(name, parent);
		go.AddComponent<UIButtonMessage>();
		Message(go, target, function);
		return go;
	}

	// Fills the last UIButtonMessage of the object.
	static void Message(GameObject go, GameObject target, string function)
	{
		foreach (Component c in go.m_components)
		{
			UIButtonMessage message = c as UIButtonMessage;
			if (message != null && message.target == null)
			{
				message.target = target;
				message.functionName = function;
			}
		}
	}

	static T Named<T>(T obj, string name) where T : Object
	{
		obj.name = name;
		return obj;
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
