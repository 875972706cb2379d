/*
 * Switches the in-app shop between its slingshot, coin and wool tabs, and shows an ad banner while
 * the shop is enabled. SetInAppState hides all three panels first, then checks the matching tab
 * and shows only that tab's panel.
 */
using UnityEngine;

public class InAppManager : MonoBehaviour {

    public EInAppState m_inAppState;

    public enum EInAppState { Slinghshot, Coin, Wool };

    public UICheckbox m_buySlingshotTap;
    public UICheckbox m_buyCoinTap;
    public UICheckbox m_buyWoolTap;
    public GameObject m_buySlingshotPanel;
    public GameObject m_buyCoinPanel;
    public GameObject m_buyWoolPanel;

	// Use this for initialization
	void Start () {

    }

    void OnEnable()
    {
        // The banner is shown here and removed in OnDisable, so it exists only while this object
        // is active.
        AdlibPlugin.ShowBanner(AdlibPlugin.BannerSize.Banner_320x50, true, true, 0);
    }

    void OnDisable()
    {
        AdlibPlugin.HideBanner();
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void SetInAppState(EInAppState state)
    {
        NGUITools.SetActive(m_buySlingshotPanel, false);
        NGUITools.SetActive(m_buyCoinPanel, false);
        NGUITools.SetActive(m_buyWoolPanel, false);

        if (state == EInAppState.Slinghshot)
        {
            m_buySlingshotTap.isChecked = true;
            NGUITools.SetActive(m_buySlingshotPanel, true);
        }
        else if (state == EInAppState.Coin)
        {
            m_buyCoinTap.isChecked = true;
            NGUITools.SetActive(m_buyCoinPanel, true);
        }
        else if (state == EInAppState.Wool)
        {
            m_buyWoolTap.isChecked = true;
            NGUITools.SetActive(m_buyWoolPanel, true);
            // Only the wool tab asks the native layer to load the store.
            NativeExtention.Instance.LoadStore();
        }
    }
    
}
