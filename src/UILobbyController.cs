/*
 * Runs the lobby screen. It slides the ranking and shop panels in and out with TweenPosition,
 * reports the stored best records to the platform when the lobby opens, and fills the level
 * readout and the two equipped-bullet icons. It also gates game start on slingshot count and coin
 * price, and opens popups whose submit result leads to the in-app purchase panel. Its friend/total
 * ranking flag, m_isFriendRankList, is set in SetActivity and read by UIRank and UIRankManager, so
 * SetActivity(true) has to run before those rows are built.
 */
using UnityEngine;

/// <summary>
/// 로비 상점/랭킹을 관리하는 클래스
/// </summary>
public class UILobbyController : MonoBehaviour
{ 
	/// <summary>
	/// Backing field for Instance; it stays null until the first Instance access fills it.
	/// </summary>
	private static UILobbyController m_uiLobbyController = null;
    /// <summary>
    /// Start and ShowShop set Shop, and ShowRank sets Rank.
    /// </summary>
    public enum ELobbyState { Rank = 0, Shop = 1};
    
    public ELobbyState m_lobbyState; /// 현재 로비의 상태
    public GameObject m_panelShowCoin; /// 사용되지 않음
    public GameObject m_gili; /// 새총
    public GameObject m_equipSprite1; /// 장전된 첫번째 총알
    public GameObject m_equipSprite2; /// 장전된 두번째 총알
    public GameObject m_rankSlinghshotPanel; /// 랭킹 새총 패널
    public GameObject m_shopPanel; /// 상점 패널
    public GameObject m_inappPanel; /// 인앱 결제 패널
    public GameObject m_friendRankingButton; /// 친구 랭킹 버튼
    public GameObject m_totalRankingButton; /// 전체 랭킹 버튼
    public GameObject m_characterLevel;
    /// <summary>
    /// NonSerialized keeps the flag out of scene data, so it starts false each run until
    /// SetActivity sets it.
    /// </summary>
    [System.NonSerialized]
    public bool m_isFriendRankList = false;
    /// <summary>
    /// Both listeners are fetched in Start and bound to the same handler, OnRankingButtonClick.
    /// </summary>
    private UIEventListener m_friendRankingButtonEL;
    private UIEventListener m_totalRankingButtonEL;

    /// <summary>
    /// Bone path from the slingshot model down to the bullet holder, whose three children are the
    /// grade models that SetBulletModel switches.
    /// </summary>
    private string bulletModelPath = @"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/bullet";

    /// <summary>
    /// 로비 컨트롤러의 싱글턴 인스턴스
    /// </summary>
    public static UILobbyController Instance
    {
        get
        {
            // The first access searches the scene, and a new GameObject is created only when no
            // controller exists. A controller made that way has none of the inspector references
            // assigned.
            if (m_uiLobbyController == null)
            {
                m_uiLobbyController = FindObjectOfType(typeof(UILobbyController)) as UILobbyController;
                if (m_uiLobbyController == null)
                {
                    m_uiLobbyController = new GameObject("UI Lobby Controller").AddComponent<UILobbyController>();
                }
            }
            return m_uiLobbyController;
        }
    }

    void Start()
    {
        m_lobbyState = ELobbyState.Shop;

        // Play(false) runs a tween backwards and Play(true) runs it forwards, so the lobby opens
        // with the shop shown and the ranking panel moved away.
        m_rankSlinghshotPanel.GetComponent<TweenPosition>().Play(false);
        m_shopPanel.GetComponent<TweenPosition>().Play(true);

        m_friendRankingButtonEL = m_friendRankingButton.GetComponent<UIEventListener>();
        m_totalRankingButtonEL = m_totalRankingButton.GetComponent<UIEventListener>();
        m_friendRankingButtonEL.onClick = OnRankingButtonClick;
        m_totalRankingButtonEL.onClick = OnRankingButtonClick;
    }

    /// <summary>
    /// Only a true argument does anything. It prepares every part of the lobby each time the player
    /// enters.
    /// </summary>
    public void SetActivity(bool _state)
    {
        if (_state)
        {
            // 최고기록을 리포팅한다.
            IPlatformInterface plugin = NativeExtention.Instance._plugin;
            INativeExtention ext = NativeExtention.Instance;

            // Each call pairs an identifier taken from the platform plugin with the matching value
            // stored in DataManager.
            ext.ReportScore(plugin.bestScore, DataManager.Instance.bestScore.Value);
            ext.ReportScore(plugin.highestCombo, DataManager.Instance.BestCombo);
            ext.ReportScore(plugin.highestKilledWolf, DataManager.Instance.mostWolfKill.Value);
            ext.ReportScore(plugin.highestSavedSheep, DataManager.Instance.rescueSheeps.Value);

            // Guests skip the loading panel; signed-in players get it.
            if (!UIController.Instance.m_isGuest)
            {
                UIController.Instance.CreateLoadingPanel(true);
            }

            // The in-app panel is hidden on every entry, so a purchase panel left open earlier
            // does not reappear.
            NGUITools.SetActive(m_inappPanel, false);

            ShowRankOrShopButton();

            m_gili.animation.wrapMode = WrapMode.Loop;
            m_gili.animation.Play("Select");

            // The friend tab is checked on entry; the check at the end of this method reads these
            // checkboxes back to set m_isFriendRankList.
            m_friendRankingButton.GetComponent<UICheckbox>().isChecked = true;

            // 게스트이거나 디폴트 값이면 버튼 안보이게
            if (UIController.Instance.m_isGuest || !Instance.m_totalRankingButton.activeInHierarchy)
            {
                // Both ranking buttons are hidden for guests, or when the total button is already
                // inactive in the hierarchy (it or a parent is switched off).
                NGUITools.SetActive(m_friendRankingButton, false);
                NGUITools.SetActive(m_totalRankingButton, false);
            }


            // After the slot icons are refreshed, the level readout uses CharacterLevelPercent as
            // a 0–100 value and gives the slider that value times 0.01. For example, 45 shows "45
            // %" and sets the bar to 0.45.
            SetMiniSlot();

            // 캐릭터 레벨 처리
            UIShopController.Instance.SetActivity();

            // 레벨 숫자 처리
            m_characterLevel.transform.FindChild("Count").GetComponent<UILabel>().text = "Lv. " + DataManager.Instance.gameLevel.Value;

            // 레벨 업까지 몇 %가 필요한지
            m_characterLevel.transform.FindChild("Percent Count").GetComponent<UILabel>().text = UIController.Instance.CharacterLevelPercent + " %";

            // 그래프
            m_characterLevel.transform.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = UIController.Instance.CharacterLevelPercent * 0.01f;


            // 체크값을 바로 로비에 들어올때 기록한다.
            if (m_friendRankingButton.GetComponent<UICheckbox>().isChecked)
            {
                // If neither checkbox is checked, the flag keeps its previous value.
                m_isFriendRankList = true;
            }
            else if (m_totalRankingButton.GetComponent<UICheckbox>().isChecked)
            {
                m_isFriendRankList = false;
            }
        }
    }

    /// <summary>
    /// Both ranking buttons are bound here in Start; the argument is the clicked button's
    /// GameObject.
    /// </summary>
    private void OnRankingButtonClick(GameObject go)
    {
    }

	public void ResetRankPanel()
	{
	}

    /// <summary>
    /// Called right after m_lobbyState changes in SetActivity, ShowShop and ShowRank.
    /// </summary>
    private void ShowRankOrShopButton()
    {
    }
	
	// Update is called once per frame
	void Update () 
	{
    }

    void FixedUpdate()
    {

    }


    /// <summary>
    /// 씬이 변경되었을 때 호출되는 함수
    /// </summary>
    public void SceneLoad()
	{
		// Reports the load as complete (1.0) to UIController once the lobby scene is loaded.
		UIController.SetLoadingProgress (1.0f);
	}

    /// <summary>
    /// 상점을 보여주는 버튼을 클릭했을 때 호출되는 함수
    /// </summary>
    private void ShowShop()
    {
        m_lobbyState = ELobbyState.Shop;

        ShowRankOrShopButton();

        m_rankSlinghshotPanel.GetComponent<TweenPosition>().Play(false);
        m_shopPanel.GetComponent<TweenPosition>().Play(true);

        // 로비에서 상점 보여줄 때는 MENU 상태로 해줘야 게임 보드에서 처리 안하고 넘겨준다
        GameManager.Instance.currState = GameManager.gameState.MENU;

        // Runs after the panel tweens start and the game state is set to MENU.
        UIShopController.Instance.InitChooseMenu();
    }

    /// <summary>
    /// 랭킹을 보여주는 버튼을 클릭했을 때 호출되는 함수
    /// </summary>
    private void ShowRank()
    {
        // Mirrors ShowShop with the tween directions swapped, but it leaves GameManager's state
        // and the shop menu as they are.
        m_lobbyState = ELobbyState.Rank;

        ShowRankOrShopButton();

        m_rankSlinghshotPanel.GetComponent<TweenPosition>().Play(true);
        m_shopPanel.GetComponent<TweenPosition>().Play(false);
    }
    
    /// <summary>
    /// 게임시작 버튼을 클릭했을 때 호출되는 함수
    /// </summary>
    private void StartGame()
    {
        print("StartGame");

        // The price is a float but is truncated with (int) for both the check and the charge. For
        // example, 150.7 is compared and charged as 150.
        float price = DataManager.Instance.CurEquipPrice;

        // Slingshots are checked before coins, so with zero slingshots the slingshot popup appears
        // whatever the coin balance.
        if (DataManager.Instance.m_numSlingshot.Value > 0)
		{
            if (DataManager.Instance.myMoney.Value >= (int)price)
            {   
                // Coins are taken first, then the scene switch is requested. After that one
                // slingshot is used and the best score and level are saved as they stood at game
                // start.
                DataManager.Instance.myMoney.Value -= (int)price;
				
				GameManager.Instance.bStartGame = true;

                UIController.SwitchScene(UIController.EUIScene.Game);
				// 새총을 1개 감소시킨다.

                DataManager.Instance.m_numSlingshot.Value--;

				// 이전 플레이 정보를 저장
				UIController.Instance.m_prevBestScore = DataManager.Instance.bestScore.Value;
				UIController.Instance.m_prevLevel = DataManager.Instance.gameLevel.Value;

                // The free booster calculation runs last, after the slingshot count and previous
                // records are updated.
                UIShopController.Instance.CalculateFreeBooster();
                
            }
            else
            {
                // The popup prefab is added under the "Popup Pos" object, and its text joins two
                // localized strings with a space.
                GameObject popupPanel = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load(@"_UI/Prefeb/Panel Popup") as GameObject);

                popupPanel.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Coin") + " " + Localization.instance.Get("ShortageMove");
                popupPanel.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
                // The popup's submit result opens the coin purchase panel.
                popupPanel.GetComponent<UIPopup>().SetClickDelegate(GetCoinClickDelegate);
            }

		}
		else
		{
            // Same popup as the coin case, but worded for slingshots and wired to the slingshot
            // purchase callback.
            GameObject popupPanel = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load(@"_UI/Prefeb/Panel Popup") as GameObject);

            popupPanel.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Slingshot") + " " + Localization.instance.Get("ShortageMove");
            popupPanel.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
            popupPanel.GetComponent<UIPopup>().SetClickDelegate(GetSlingshotClickDelegate);
		}
    }

    /// <summary>
    /// itemSlot2 drives the first icon and itemSlot3 the second. Each option picks a sprite name
    /// and a size, and NULL shows the default bullet button. A value not listed leaves that icon
    /// unchanged.
    /// </summary>
    public void SetMiniSlot()
    {
        // 슬롯 1 업뎃
        switch (GameManager.Instance.itemSlot2)
        {
            // The localScale values give each icon its own on-screen size, so the sprite name and
            // the scale must change together.
            case GameManager.bulletOption.SHOT:
                m_equipSprite1.GetComponent<UISprite>().spriteName = "skill_shot";
                m_equipSprite1.transform.localScale = new Vector3(76f, 86f, 1f);
                break;
            case GameManager.bulletOption.PIERCE:
                m_equipSprite1.GetComponent<UISprite>().spriteName = "skill_pen";
                m_equipSprite1.transform.localScale = new Vector3(90f, 83f, 1f);
                break;
            case GameManager.bulletOption.BOMB:
                m_equipSprite1.GetComponent<UISprite>().spriteName = "skill_bomb";
                m_equipSprite1.transform.localScale = new Vector3(69f, 87f, 1f);
                break;
            case GameManager.bulletOption.DOG:
                m_equipSprite1.GetComponent<UISprite>().spriteName = "skill_dog";
                m_equipSprite1.transform.localScale = new Vector3(74f, 80f, 1f);
                break;
            case GameManager.bulletOption.NULL:
                m_equipSprite1.GetComponent<UISprite>().spriteName = "bullet_button1";
                m_equipSprite1.transform.localScale = new Vector3(125f, 135f, 1f);
                break;
        }

        // 슬롯 2 업뎃
        switch (GameManager.Instance.itemSlot3)
        {
            // Same mapping as the first slot; keep both switches in step when adding an option.
            case GameManager.bulletOption.SHOT:
                m_equipSprite2.GetComponent<UISprite>().spriteName = "skill_shot";
                m_equipSprite2.transform.localScale = new Vector3(76f, 86f, 1f);
                break;
            case GameManager.bulletOption.PIERCE:
                m_equipSprite2.GetComponent<UISprite>().spriteName = "skill_pen";
                m_equipSprite2.transform.localScale = new Vector3(90f, 83f, 1f);
                break;
            case GameManager.bulletOption.BOMB:
                m_equipSprite2.GetComponent<UISprite>().spriteName = "skill_bomb";
                m_equipSprite2.transform.localScale = new Vector3(69f, 87f, 1f);
                break;
            case GameManager.bulletOption.DOG:
                m_equipSprite2.GetComponent<UISprite>().spriteName = "skill_dog";
                m_equipSprite2.transform.localScale = new Vector3(74f, 80f, 1f);
                break;
            case GameManager.bulletOption.NULL:
                m_equipSprite2.GetComponent<UISprite>().spriteName = "bullet_button1";
                m_equipSprite2.transform.localScale = new Vector3(125f, 135f, 1f);
                break;
        }
    }

    /// <summary>
    /// Reads itemSlot1 and resolves the bone path again in each branch. If itemSlot1 holds none of
    /// the three grades, the models are left as they were.
    /// </summary>
    private void SetBulletModel()
    {
        // The three children under the bullet bone are grade models in reverse order: child 2 is
        // BULLET1, child 1 is BULLET2 and child 0 is BULLET3. Exactly one stays active.
        if (GameManager.Instance.itemSlot1 == GameManager.bulletGrade.BULLET1)
        {
            Transform bulletTransform = m_gili.transform.FindChild(bulletModelPath).transform;
            bulletTransform.GetChild(2).gameObject.SetActive(true);
            bulletTransform.GetChild(1).gameObject.SetActive(false);
            bulletTransform.GetChild(0).gameObject.SetActive(false);
        }
        else if (GameManager.Instance.itemSlot1 == GameManager.bulletGrade.BULLET2)
        {
            Transform bulletTransform = m_gili.transform.FindChild(bulletModelPath).transform;
            bulletTransform.GetChild(2).gameObject.SetActive(false);
            bulletTransform.GetChild(1).gameObject.SetActive(true);
            bulletTransform.GetChild(0).gameObject.SetActive(false);
        }
        else if (GameManager.Instance.itemSlot1 == GameManager.bulletGrade.BULLET3)
        {
            Transform bulletTransform = m_gili.transform.FindChild(bulletModelPath).transform;
            bulletTransform.GetChild(2).gameObject.SetActive(false);
            bulletTransform.GetChild(1).gameObject.SetActive(false);
            bulletTransform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The three Show*InAppPanel methods all activate the one shared in-app panel and then tell its
    /// InAppManager which goods to list; only the state passed differs.
    /// </summary>
    public void ShowSlingshotInAppPanel()
    {
        NGUITools.SetActive(m_inappPanel, true);
        m_inappPanel.GetComponent<InAppManager>().SetInAppState(InAppManager.EInAppState.Slinghshot);
    }

    public void ShowCoinInAppPanel()
    {
        NGUITools.SetActive(m_inappPanel, true);
        m_inappPanel.GetComponent<InAppManager>().SetInAppState(InAppManager.EInAppState.Coin);
    }

    public void ShowWoolInAppPanel()
    {
        NGUITools.SetActive(m_inappPanel, true);
        m_inappPanel.GetComponent<InAppManager>().SetInAppState(InAppManager.EInAppState.Wool);
    }

    #region - Call Back
    /// <summary>
    /// Only SUBMIT does anything; cancel just lets the popup close. The call goes through Instance
    /// rather than this object.
    /// </summary>
    void GetSlingshotClickDelegate(UIPopupState state)
    {
        // The popup's submit result is what leads to the purchase panel.
        if (state == UIPopupState.SUBMIT)
        {
            UILobbyController.Instance.ShowSlingshotInAppPanel();
        }
    }

    /// <summary>
    /// Coin counterpart of the slingshot callback: SUBMIT opens the coin in-app panel.
    /// </summary>
    void GetCoinClickDelegate(UIPopupState state)
    {
        if (state == UIPopupState.SUBMIT)
        {
            UILobbyController.Instance.ShowCoinInAppPanel();
        }
    }
    #endregion
    
}
