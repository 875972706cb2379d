/*
 * Runs the options panel: sound toggles, help, contact info, a version label and a close button,
 * plus an ad banner while the panel is enabled. Start syncs both checkboxes from SoundManager and
 * wires the buttons. Each sound click mutes or unmutes through SoundManager and stores the result
 * in DataManager as 1 or 0. The static Instance finds the panel in the scene or creates a bare
 * one.
 */
using UnityEngine;

public class PanelOption : MonoBehaviour {
    public UICheckbox m_bgmSoundCheckbox;
    public UICheckbox m_effectSoundCheckbocx;

    public UIEventListener m_bgmSoundEL;
    public UIEventListener m_effectSoundEL;
    public UIEventListener m_closeEL;
    public UIEventListener m_helpButtonEL;
    public UIEventListener m_infoButtonEL;
    public GameObject m_panelUserInfoPrefeb;
    public GameObject m_panelUserInfoPos;

    public UILabel m_versionLabel;

    private static PanelOption m_panelOption;

    /// <summary>
    /// Lazy lookup: returns the cached panel, else the first PanelOption in the scene, else a new
    /// GameObject with this component. A panel created that way has no inspector references.
    /// </summary>
    public static PanelOption Instance
    {
        get
        {
            if (m_panelOption == null)
            {
                m_panelOption = (PanelOption)FindObjectOfType(typeof(PanelOption));

                if (m_panelOption == null)
                {
                    m_panelOption = new GameObject("Panel Option").AddComponent<PanelOption>();
                }
            }
            return m_panelOption;
        }
    }

    public void CreatePanelUserInfo()
    {
        NGUITools.AddChild(m_panelUserInfoPos, m_panelUserInfoPrefeb);
    }

    void OnEnable()
    {
        AdlibPlugin.ShowBanner(AdlibPlugin.BannerSize.Banner_320x50, false, false, 0);
    }

    void OnDisable()
    {
        AdlibPlugin.HideBanner();
    }

	// Use this for initialization
	void Start () {
        // The checkboxes are inverted: checked means muted, so playing BGM shows as unchecked.
        if (SoundManager.Instance.m_isBGMSoundPlay)
        {
            m_bgmSoundCheckbox.isChecked = false;
        }
        else
        {
            m_bgmSoundCheckbox.isChecked = true;
        }

        if (SoundManager.Instance.m_isEffectSoundPlay)
        {
            m_effectSoundCheckbocx.isChecked = false;
        }
        else
        {
            m_effectSoundCheckbocx.isChecked = true;
        }

        m_bgmSoundEL.onClick = OnClickBGMSoundButton;
        m_effectSoundEL.onClick = OnClickEffectSoundButton;
        m_closeEL.onClick = OnClickCloseButton;
        m_helpButtonEL.onClick = OnClickHelpButton;
        m_infoButtonEL.onClick = OnClickInfoButton;

        // Overrides any inspector value, so CreatePanelUserInfo parents to the scene object with
        // this name.
        m_panelUserInfoPos = GameObject.Find("Panel User Info Pos");
        // The label reads "( ", then the localized Version word, the version string and " )".
        m_versionLabel.text = "( "+Localization.instance.Get("Version")+" "+UIController.Instance.MY_VERSION + " )";
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClickBGMSoundButton(GameObject go)
    {
        // Reads the checkbox's current state. Checked mutes BGM and clears the play flag;
        // unchecked does the reverse.
        if (m_bgmSoundCheckbox.isChecked)
        {
            SoundManager.Instance.MuteBgmSwitch(true);
            SoundManager.Instance.m_isBGMSoundPlay = false;
        }
        else
        {
            SoundManager.Instance.MuteBgmSwitch(false);
            SoundManager.Instance.m_isBGMSoundPlay = true;
        }

        // Saves the flag as 1 for playing and 0 for muted.
        if (SoundManager.Instance.m_isBGMSoundPlay)
        {
            DataManager.Instance.swBGM = 1;
        }
        else
        {
            DataManager.Instance.swBGM = 0;
        }
    }

    void OnClickEffectSoundButton(GameObject go)
    {
        // Uses the same pattern as BGM for effect sounds, stored in swEffSound.
        if (m_effectSoundCheckbocx.isChecked)
        {
            SoundManager.Instance.MuteEffSwitch(true);
            SoundManager.Instance.m_isEffectSoundPlay = false;
        }
        else
        {
            SoundManager.Instance.MuteEffSwitch(false);
            SoundManager.Instance.m_isEffectSoundPlay = true;
        }

        if (SoundManager.Instance.m_isEffectSoundPlay)
        {
            DataManager.Instance.swEffSound = 1;
        }
        else
        {
            DataManager.Instance.swEffSound = 0;
        }
    }

    void OnClickProfileButton(GameObject go)
    {
        if (!UIController.Instance.m_isGuest)
        {
            UIController.Instance.CreateLoadingPanel(true);
        }
    }

    void OnClickHelpButton(GameObject go)
    {
        UIController.Instance.CreateHelpPanel();
    }

    void OnClickCloseButton(GameObject go)
    {
        // Destroying the panel also triggers OnDisable, which hides the banner.
        Destroy(this.gameObject);
    }

    void OnClickInfoButton(GameObject go)
    {
        GameObject contact = NGUITools.AddChild(GameObject.Find("UI Lobby Controller") , Resources.Load("_UI/Prefeb/Panel Contact Info") as GameObject);
        // Places the contact panel at a fixed local offset under the lobby controller object.
        contact.transform.localPosition = new Vector3(176.0227f, 21.06903f, -15);
    }
}
