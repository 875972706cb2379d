/*
 * Keeps the in-game HUD in step with the game's managers. Each frame, Update copies the score,
 * sheep and wolf counts, wave number and bullet counts from ScoreManager and GameManager into
 * labels and a slider. SetActivity(true) prepares a round: it picks sprites for the stone button
 * and the two item buttons from GameManager's item slots, marks the stone as selected, and starts
 * the music. StoneSelect, Slot1Select and Slot2Select write GameManager.currBulletOption and share
 * m_prevSelectSlot, so a refused choice can put the checkbox back on the last accepted button.
 * Pause, Resume and BackMain drive Time.timeScale, the game state and muting, and the other
 * methods restart the effect tweens.
 */
using UnityEngine;
using System.Collections;

public class UIGameController : MonoBehaviour
{
    public GameObject m_scoreLabel;

    public GameObject m_labelSaveCount;
    public GameObject m_labelWolfCount;

    /// <summary>
    /// The three selectable buttons. Each has a UICheckbox and a child named "Choose" whose sprite
    /// and scale SetActivity sets. The selected button is drawn at 1.2 scale. The stone button
    /// follows GameManager.itemSlot1, m_slot1 follows itemSlot2 and m_slot2 follows itemSlot3.
    /// </summary>
    public GameObject m_stone;
    public GameObject m_slot1;
    public GameObject m_slot2;

    /// <summary>
    /// Count labels for the two item buttons. Update fills them from bulletCounts at the index of
    /// itemSlot2 and itemSlot3.
    /// </summary>
    public GameObject m_slot1BulletCount;
    public GameObject m_slot2BulletCount;

    /// <summary>
    /// Shows bulletCounts[0] as a fraction of 20 (see Update).
    /// </summary>
    public UISlider m_baseStoneSlider;

    public GameObject m_waveLabel;
    public GameObject m_comboLabel;

    public GameObject m_GetCoinSprite;
    public GameObject m_GetCoinLabel;

    public GameObject m_bonusScoreLabel;

    /// <summary>
    /// Its emitter is switched off in SetActivity and switched on for one second by
    /// BulletPlusParticle.
    /// </summary>
    public GameObject m_bulletPlusParticle;

    /// <summary>
    /// Activated by OnApplicationPause when the app is paused.
    /// </summary>
    public GameObject m_pausePanel;


    /// <summary>
    /// The last button whose selection was accepted. The select methods re-check it when a choice
    /// is refused or turns out to be DOG. SetActivity and SlotItemZero reset it to m_stone.
    /// </summary>
    GameObject m_prevSelectSlot;

    /// <summary>
    /// Counts down from m_loadingTime in StartLoading, and SceneLoad refills it before each run.
    /// </summary>
    float m_time;

    readonly float m_loadingTime = 1.0f;

    #region BulletSpriteArray
    /// <summary>
    /// Indexed by (int)SpriteName. It must keep the same order and length, 11 entries, as the enum
    /// and m_bulletSpriteScale, or a sprite gets the wrong name or the index overruns.
    /// </summary>
    string[] m_bulletSpriteNames =
    {
        "null", "skill_shot", "skill_pen", "skill_bomb", "skill_dog", 
        "bullet_1", "bullet_2", "bullet_3", "egg", "fruit", "spanner" 
        
    };

    /// <summary>
    /// The localScale given to a button's "Choose" child, at the same index as the sprite name. For
    /// example, egg = 8 gives (39, 48, 1).
    /// </summary>
    Vector3[] m_bulletSpriteScale = 
    {
        new Vector3(44f, 44f, 1f), new Vector3(49f, 55f, 1f), new Vector3(58f, 53f, 1f),
        new Vector3(44f, 56f, 1f), new Vector3(53f, 57f, 1f), new Vector3(48f, 44f, 1f),
        new Vector3(48f, 54f, 1f), new Vector3(47f, 53f, 1f), new Vector3(39f, 48f, 1f),
        new Vector3(53f, 50f, 1f), new Vector3(56f, 54f, 1f)
    };

    /// <summary>
    /// Each value is the index into both arrays above. empty = 0 points at the first entry of each.
    /// </summary>
    enum SpriteName
    {
        empty=0,
        shot=1,
        pierce=2,
        bomb=3,
        dog=4,
        bullet1=5,
        bullet2=6,
        bullet3=7,
        egg=8,
        fruit=9,
        spanner=10,
        
    };
    #endregion
    //================direct use========================
    static UIGameController m_uiGameController;

    /// <summary>
    /// Lazily finds the controller in the scene on first use. If none exists, it adds one to a new
    /// GameObject, and that object's public object fields are unassigned.
    /// </summary>
    public static UIGameController Instance
    {
        get
        {
            if (m_uiGameController == null)
            {
                m_uiGameController = FindObjectOfType(typeof(UIGameController)) as UIGameController;

                if (m_uiGameController == null)
                {
                   m_uiGameController = new GameObject("UI Game Controller").AddComponent<UIGameController>();
                }
            }
            return m_uiGameController;
        }
    }
    //================~direct use========================




    private SpriteName m_bulletSpriteName;
    /// <summary>
    /// Set by SetActivity from itemSlot1. Until then it holds empty (0). Update uses it as the
    /// sprite for the NULL bullet option.
    /// </summary>
    private SpriteName m_stoneSpriteName;
    private SpriteName m_slot1SpriteName;
    private SpriteName m_slot2SpriteName;

    void Start()
    {


       
    }

    /// <summary>
    /// Polls the managers every frame rather than reacting to events, so the labels lag a change by
    /// at most one frame.
    /// </summary>
    void Update()
    {

        #region ScoreDisplay
        int score = ScoreManager.Instance.GetGameScore();
        // The split keeps a zero score visible: the "#,###" format turns 0 into an empty string.
        // Scores of 1000 and up get group separators, so 12345 becomes "12,345" under the current
        // culture's separator.
        if(score <1000)
        {
            m_scoreLabel.GetComponent<UILabel>().text = score.ToString();
        }
        else
        {
            m_scoreLabel.GetComponent<UILabel>().text = string.Format("{0:#,###}", score);
        }
        #endregion

        m_labelSaveCount.GetComponent<UILabel>().text =
                  GameManager.Instance.p_saveSheep.Value.ToString();

        m_labelWolfCount.GetComponent<UILabel>().text =
                  GameManager.Instance.p_hitWolfNum.Value.ToString();

        #region UpdateBulletCounts
        // A count of 10 gives 0.5 and a count of 20 gives 1.
        m_baseStoneSlider.sliderValue = GameManager.Instance.bulletCounts[0] / 20f;

         

        // For example, currLevel 3 shows "wave 3".
        m_waveLabel.GetComponent<UILabel>().text = "wave " + GameManager.Instance.currLevel.ToString();

        // Maps the active option to its sprite. NULL, meaning the stone is in use, takes whatever
        // sprite SetActivity picked for the stone. An option not listed leaves the previous value.
        switch(GameManager.Instance.currBulletOption)
        {
            case GameManager.bulletOption.SHOT:
                m_bulletSpriteName = SpriteName.shot;
                break;
            case GameManager.bulletOption.PIERCE:
                m_bulletSpriteName = SpriteName.pierce;
                break;
            case GameManager.bulletOption.BOMB:
                m_bulletSpriteName = SpriteName.bomb;
                break;
            case GameManager.bulletOption.DOG:
                m_bulletSpriteName = SpriteName.dog;
                break;
            case GameManager.bulletOption.NULL:
                m_bulletSpriteName = m_stoneSpriteName;
                break;


        }

        // An empty slot shows no text, so NULL is never used here as an index into bulletCounts.
        if(GameManager.Instance.itemSlot2 != GameManager.bulletOption.NULL)
        {
            m_slot1BulletCount.GetComponent<UILabel>().text =  GameManager.Instance.bulletCounts[(int)GameManager.Instance.itemSlot2].ToString();
        }
        else
        {
            m_slot1BulletCount.GetComponent<UILabel>().text =  string.Empty;
        }

        if (GameManager.Instance.itemSlot3 != GameManager.bulletOption.NULL)
        {
            m_slot2BulletCount.GetComponent<UILabel>().text = GameManager.Instance.bulletCounts[(int)GameManager.Instance.itemSlot3].ToString();
        }
        else
        {
            m_slot2BulletCount.GetComponent<UILabel>().text =  string.Empty;
        }
        #endregion


    }

    /// <summary>
    /// Unity calls this with true when the app loses focus to the background. The game pauses and
    /// the pause panel opens. A false call does nothing, so play stays paused until Resume runs.
    /// </summary>
    public void OnApplicationPause(bool boolean)
    {
        if (boolean)
        {
            Pause();
            m_pausePanel.SetActive(true);
        }
            
    }

    /// <summary>
    /// Only true does anything. Call it when a round starts, because it resets the selection to the
    /// stone and starts the in-game music.
    /// </summary>
    public void SetActivity(bool _state)
    {
        if (_state)
        {
            // 아이템 선택 활성화 해줌
            NGUITools.SetActive(m_slot1.transform.FindChild("Choose").gameObject, true);
            NGUITools.SetActive(m_slot2.transform.FindChild("Choose").gameObject, true);

            // Checks the stone so the checkbox state matches m_prevSelectSlot = m_stone, which is
            // set further down.
            m_stone.GetComponent<UICheckbox>().isChecked = true;
            OffEffectLabelActive();

            #region SetItemSprites
            // Picks the stone sprite from itemSlot1's grade. A grade not listed leaves the value
            // from an earlier call.
            switch (GameManager.Instance.itemSlot1)
            {
                case GameManager.bulletGrade.BULLET1:
                    m_stoneSpriteName = SpriteName.bullet1;
                    break;
                case GameManager.bulletGrade.BULLET2:
                    m_stoneSpriteName = SpriteName.bullet2;
                    break;
                case GameManager.bulletGrade.BULLET3:
                    m_stoneSpriteName = SpriteName.bullet3;
                    break;
                case GameManager.bulletGrade.EGG:
                    m_stoneSpriteName = SpriteName.egg;
                    break;
                case GameManager.bulletGrade.FRUIT:
                    m_stoneSpriteName = SpriteName.fruit;
                    break;
                case GameManager.bulletGrade.TOOL:
                    m_stoneSpriteName = SpriteName.spanner;
                    break;

            }

            // When the slot is NULL, m_slot1SpriteName keeps its earlier value (empty the first
            // time), so the indexing further down still finds a valid entry even though "Choose"
            // is hidden.
            switch (GameManager.Instance.itemSlot2)
            {
                case GameManager.bulletOption.SHOT:
                    m_slot1SpriteName = SpriteName.shot;
                    break;
                case GameManager.bulletOption.PIERCE:
                    m_slot1SpriteName = SpriteName.pierce;
                    break;
                case GameManager.bulletOption.BOMB:
                    m_slot1SpriteName = SpriteName.bomb;
                    break;
                case GameManager.bulletOption.DOG:
                    m_slot1SpriteName = SpriteName.dog;
                    break;
                case GameManager.bulletOption.NULL:
                    // 아이템이 비어있으면 슬롯 1 선택 비활성화
                    NGUITools.SetActive(m_slot1.transform.FindChild("Choose").gameObject, false);
                    break;

            }

            switch (GameManager.Instance.itemSlot3)
            {
                case GameManager.bulletOption.SHOT:
                    m_slot2SpriteName = SpriteName.shot;
                    break;
                case GameManager.bulletOption.PIERCE:
                    m_slot2SpriteName = SpriteName.pierce;
                    break;
                case GameManager.bulletOption.BOMB:
                    m_slot2SpriteName = SpriteName.bomb;
                    break;
                case GameManager.bulletOption.DOG:
                    m_slot2SpriteName = SpriteName.dog;
                    break;
                case GameManager.bulletOption.NULL:
                    // 아이템이 비어있으면 슬롯 2 선택 비활성화
                    NGUITools.SetActive(m_slot2.transform.FindChild("Choose").gameObject, false);
                    break;
            }




            // For example, itemSlot1 = TOOL selects spanner = 10, which gives sprite "spanner" and
            // scale (56, 54, 1).
            m_stone.transform.FindChild("Choose").GetComponent<UISlicedSprite>().spriteName = m_bulletSpriteNames[(int)m_stoneSpriteName];
            m_slot1.transform.FindChild("Choose").GetComponent<UISlicedSprite>().spriteName = m_bulletSpriteNames[(int)m_slot1SpriteName];
            m_slot2.transform.FindChild("Choose").GetComponent<UISlicedSprite>().spriteName = m_bulletSpriteNames[(int)m_slot2SpriteName];

            m_stone.transform.FindChild("Choose").transform.localScale = m_bulletSpriteScale[(int)m_stoneSpriteName];
            m_slot1.transform.FindChild("Choose").transform.localScale = m_bulletSpriteScale[(int)m_slot1SpriteName];
            m_slot2.transform.FindChild("Choose").transform.localScale = m_bulletSpriteScale[(int)m_slot2SpriteName];

            #endregion



            // Resets the scale highlight to the stone, to match the checked checkbox.
            m_stone.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            m_slot1.transform.localScale = new Vector3(1f, 1f, 1f);
            m_slot2.transform.localScale = new Vector3(1f, 1f, 1f);

               
            // 아이템 선택 초기화 
            m_prevSelectSlot = m_stone;

             
            // Stops any bullet-plus burst left over from an earlier round.
            m_bulletPlusParticle.particleEmitter.emit = false;

            // The help panel appears half a second later, and only on the first game. The three
            // PlayBGM calls run in this order: INTRO, HOWLING, INGAME.
            StartCoroutine(ShowHelpPanel());
            SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INTRO,false,false,1.0f);
            SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.HOWLING, true, false,1.0f);
            SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INGAME, true, true, 1.0f);

        }
        else
        {
        }
    }

    IEnumerator ShowHelpPanel()
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 this wait does not end.
        yield return new WaitForSeconds(0.5f);
        if(DataManager.Instance.GameCount == 0)
        {
            UIController.Instance.CreateHelpPanel();
        }
    }

    /// <summary>
    /// m_time must be refilled before the coroutine starts, or the loop would see a spent timer and
    /// jump straight to 1.
    /// </summary>
    public void SceneLoad()
    {
        m_time = m_loadingTime;
        StartCoroutine(StartLoading());
    }

    /// <summary>
    /// Progress is (1 − m_time) / 1. For example, when m_time is 0.75 the progress is 0.25. The
    /// last pass can push m_time below 0, say to −0.02, which reports 1.02 before the final call
    /// settles it at 1. Time.deltaTime is scaled, so the bar does not move while time is stopped.
    /// </summary>
    IEnumerator StartLoading()
    {

        while (m_time>0f)
        {
            m_time -= Time.deltaTime;

            UIController.SetLoadingProgress((m_loadingTime - m_time)/m_loadingTime);

            
            yield return null;
        }
         
        UIController.SetLoadingProgress(1f);

         
    }


    #region SelectBullets
    // Select Bullets
    void Slot1Select()
    {
        // The current option is saved first, so a refused choice can put it back.
        GameManager.Instance.prevBulletOption = GameManager.Instance.currBulletOption;
        GameManager.Instance.currBulletOption = GameManager.Instance.itemSlot2;


        // The choice is refused when the slot is empty or has no bullets left. The previous button
        // is re-checked and the option is restored, so the highlight and the option stay
        // unchanged.
        if (GameManager.Instance.itemSlot2 == GameManager.bulletOption.NULL || GameManager.Instance.bulletCounts[(int)GameManager.Instance.itemSlot2] == 0)
        {
            m_prevSelectSlot.GetComponent<UICheckbox>().isChecked = true;
            GameManager.Instance.currBulletOption = GameManager.Instance.prevBulletOption;

        }
        else
        {
            Debug.Log("Slot1");
            m_stone.transform.localScale = new Vector3(1f, 1f, 1f);
            m_slot1.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            m_slot2.transform.localScale = new Vector3(1f, 1f, 1f);

            // In this branch the slot is non-NULL and has bullets, so only DOG passes the test.
            // DOG sets bDogSpecial and keeps currBulletOption as DOG, but the checkbox and the 1.2
            // scale go back to the previous button, and m_prevSelectSlot is not moved.
            if (GameManager.Instance.itemSlot2 == GameManager.bulletOption.DOG || GameManager.Instance.itemSlot2 == GameManager.bulletOption.NULL || GameManager.Instance.bulletCounts[(int)GameManager.Instance.itemSlot2] == 0)
            {
                GameManager.Instance.bDogSpecial = true;
                m_prevSelectSlot.GetComponent<UICheckbox>().isChecked = true;
                m_slot1.transform.localScale = new Vector3(1f, 1f, 1f);

                if (m_prevSelectSlot == m_stone)
                    m_stone.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                else
                    if (m_prevSelectSlot == m_slot2)
                        m_slot2.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

            }
            else
            {

                // Only a plain, non-DOG pick becomes the new "previous" selection.
                m_prevSelectSlot = m_slot1;

            }

        }





    }

    /// <summary>
    /// Works like Slot1Select, but for itemSlot3 and the m_slot2 button.
    /// </summary>
    void Slot2Select()
    {
        GameManager.Instance.prevBulletOption = GameManager.Instance.currBulletOption;
        GameManager.Instance.currBulletOption = GameManager.Instance.itemSlot3;

        if (GameManager.Instance.itemSlot3 == GameManager.bulletOption.NULL || GameManager.Instance.bulletCounts[(int)GameManager.Instance.itemSlot3] == 0)
        {
            m_prevSelectSlot.GetComponent<UICheckbox>().isChecked = true;
            GameManager.Instance.currBulletOption = GameManager.Instance.prevBulletOption;
        }
        else
        {
            Debug.Log("Slot2");
            m_stone.transform.localScale = new Vector3(1f, 1f, 1f);
            m_slot1.transform.localScale = new Vector3(1f, 1f, 1f);
            m_slot2.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

            // A DOG pick sets bDogSpecial and hands the checkbox and the scale back to the
            // previous button, so m_prevSelectSlot stays where it was.
            if (GameManager.Instance.itemSlot3 == GameManager.bulletOption.DOG)
            {
                GameManager.Instance.bDogSpecial = true;
                m_prevSelectSlot.GetComponent<UICheckbox>().isChecked = true;
                m_slot2.transform.localScale = new Vector3(1f, 1f, 1f);

                if (m_prevSelectSlot == m_stone)
                    m_stone.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                else
                    if (m_prevSelectSlot == m_slot1)
                        m_slot1.transform.localScale = new Vector3(1.2f, 1.2f, 1f);



            }
            else
            {
                m_prevSelectSlot = m_slot2;

            }
        }



    }

    /// <summary>
    /// Always accepted. The stone is represented by the NULL option.
    /// </summary>
    void StoneSelect()
    {
        Debug.Log("Stone");
        GameManager.Instance.currBulletOption = GameManager.bulletOption.NULL;

        m_stone.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        m_slot1.transform.localScale = new Vector3(1f, 1f, 1f);
        m_slot2.transform.localScale = new Vector3(1f, 1f, 1f);

        // 밖에 있는 캐릭터를 다시 집어넣는 Bool값
        if (m_prevSelectSlot == m_stone)
            GameManager.Instance.bReroad = true;
            
        // Updated after the check above, so bReroad is set only when the stone was already the
        // selection.
        m_prevSelectSlot = m_stone;
    }

    /// <summary>
    /// Sets m_prevSelectSlot to the stone before calling StoneSelect, so StoneSelect always sees a
    /// repeat and sets bReroad.
    /// </summary>
    public void SlotItemZero()
    {
        m_stone.GetComponent<UICheckbox>().isChecked = true;
        m_prevSelectSlot = m_stone;
        StoneSelect();
    }

   
    #endregion
    #region GameButton

    /// <summary>
    /// A time scale of 0 halts every scaled timer, including Time.deltaTime, the WaitForSeconds
    /// delays in this class and the loading loop. Both sound channels are muted and a 320x50 banner
    /// is shown.
    /// </summary>
    void Pause()
    {


        Time.timeScale = 0;
        GameManager.Instance.currState = GameManager.gameState.PAUSE;
        SoundManager.Instance.MuteBgmSwitch(true);
        SoundManager.Instance.MuteEffSwitch(true);
        AdlibPlugin.ShowBanner(AdlibPlugin.BannerSize.Banner_320x50);
    }

    /// <summary>
    /// Unmutes only the channels whose play flags are on, so a channel the player switched off
    /// stays muted.
    /// </summary>
    void Resume()
    {
        Time.timeScale = 1;
        GameManager.Instance.currState = GameManager.gameState.GAME;
        if (SoundManager.Instance.m_isBGMSoundPlay)
        {
            SoundManager.Instance.MuteBgmSwitch(false);
        }
        if(SoundManager.Instance.m_isEffectSoundPlay)
        {
            SoundManager.Instance.MuteEffSwitch(false);
        }
        AdlibPlugin.HideBanner();
    }

    /// <summary>
    /// Time runs again, as Pause stopped it, and the lobby scene is requested before the state
    /// becomes MENU and the sounds are unmuted.
    /// MainSoundPlay then swaps the music after 0.5 seconds; it runs on the SoundManager, as this
    /// object is hidden with the game scene and a hidden object runs no coroutine.
    /// </summary>
    void BackMain()
    {
        Time.timeScale = 1;
        UIController.SwitchScene(UIController.EUIScene.Lobby);

        GameManager.Instance.currState = GameManager.gameState.MENU;
        if (SoundManager.Instance.m_isBGMSoundPlay)
        {
            SoundManager.Instance.MuteBgmSwitch(false);
        }
        if (SoundManager.Instance.m_isEffectSoundPlay)
        {
            SoundManager.Instance.MuteEffSwitch(false);
        }
        SoundManager.Instance.StartCoroutine(MainSoundPlay());
        
    }
    #endregion

    /// <summary>
    /// The 0.5-second wait can only end because BackMain puts the time scale back to 1 first.
    /// </summary>
    IEnumerator MainSoundPlay()
    {
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INGAME, false, false, 1.0f);
        SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INTRO, true, true, 0.6f);
    }

    public void ShowBulletPlusParticle()
    {
        StartCoroutine(BulletPlusParticle());
    }

    /// <summary>
    /// Uses scaled time. Calls that overlap share one emitter: a call at 0 s and another at 0.6 s
    /// turn emission off at 1.0 s, then turn it off again at 1.6 s.
    /// </summary>
    IEnumerator BulletPlusParticle()
    {
        m_bulletPlusParticle.particleEmitter.emit = true;
        yield return new WaitForSeconds(1.0f);
        m_bulletPlusParticle.particleEmitter.emit = false;
    }

    /// <summary>
    /// Reset puts each tween back at its start, so every wave change replays the whole motion even
    /// if an earlier play is still running.
    /// </summary>
    public void ChangeWaveAnimation()
    {
        m_waveLabel.GetComponent<TweenPosition>().Reset();
        m_waveLabel.GetComponent<TweenPosition>().Play(true);

        m_waveLabel.GetComponent<TweenRotation>().Reset();
        m_waveLabel.GetComponent<TweenRotation>().Play(true);
    }

    #region EffectLabel
    #region ComboUp
    /// <summary>
    /// Re-activates the label, which ComboFailed or OffEffectLabelActive may have hidden, before it
    /// replays. The markup colors only the word: a combo of 5 shows "5 [ffc800]COMBO[-]".
    /// </summary>
    public void ComboUpAnimation()
    {
        if (!m_comboLabel.activeSelf)
            m_comboLabel.SetActive(true);

        m_comboLabel.animation.Play("combo_scale");
        m_comboLabel.GetComponent<TweenAlpha>().Reset();
        m_comboLabel.GetComponent<TweenAlpha>().Play(true);
        m_comboLabel.GetComponent<UILabel>().text
            = ScoreManager.Instance.GetComboCounut().ToString()+" [ffc800]COMBO[-]";
        
    }
    #endregion

    #region ComboBonus
    /// <summary>
    /// Same pattern as the combo label, with a position tween added. A bonus of 120 shows "+ 120".
    /// </summary>
    public void ComboBonusAnimation()
    {
        if (!m_bonusScoreLabel.activeSelf)
            m_bonusScoreLabel.SetActive(true);

        m_bonusScoreLabel.animation.Play("bonus_scale");
        m_bonusScoreLabel.GetComponent<TweenAlpha>().Reset();
        m_bonusScoreLabel.GetComponent<TweenAlpha>().Play(true);
        m_bonusScoreLabel.GetComponent<TweenPosition>().Reset();
        m_bonusScoreLabel.GetComponent<TweenPosition>().Play(true);
        m_bonusScoreLabel.GetComponent<UILabel>().text = "+ " + ScoreManager.Instance.GetComboBonus().ToString();
    }
    #endregion

    #region ComboFailed
    /// <summary>
    /// Hides both combo labels when the streak ends. The next ComboUpAnimation or
    /// ComboBonusAnimation call shows them again.
    /// </summary>
    public void ComboFailed()
    {
        m_comboLabel.SetActive(false);
        m_bonusScoreLabel.SetActive(false);
    }
    #endregion

    #region GetGoin
    /// <summary>
    /// If either part is hidden, both are shown, so the icon and the amount always appear together.
    /// </summary>
    public void GetCoinAnimation()
    {
        if (!m_GetCoinLabel.activeSelf || !m_GetCoinSprite.activeSelf)
        {
            m_GetCoinSprite.SetActive(true);
            m_GetCoinLabel.SetActive(true);
        }

        m_GetCoinSprite.GetComponent<TweenPosition>().Reset();
        m_GetCoinSprite.GetComponent<TweenPosition>().Play(true);
        
        m_GetCoinSprite.GetComponent<TweenAlpha>().Reset();
        m_GetCoinSprite.GetComponent<TweenAlpha>().Play(true);

        m_GetCoinLabel.GetComponent<TweenPosition>().Reset();
        m_GetCoinLabel.GetComponent<TweenPosition>().Play(true);
        m_GetCoinLabel.GetComponent<TweenAlpha>().Reset();
        m_GetCoinLabel.GetComponent<TweenAlpha>().Play(true);

        m_GetCoinLabel.GetComponent<UILabel>().text = "+ "+ScoreManager.Instance.p_getCoin.Value.ToString();
    }
    #endregion

    /// <summary>
    /// Called at the start of every round from SetActivity, so no effect label carries over from
    /// the last one.
    /// </summary>
    public void OffEffectLabelActive()
    {
        m_comboLabel.SetActive(false);
        m_bonusScoreLabel.SetActive(false);
        m_GetCoinLabel.SetActive(false);
        m_GetCoinSprite.SetActive(false);
    }

    #endregion

}
