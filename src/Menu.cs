/*
 * Wires the lobby menu's four buttons in Start. The options and stats buttons each instantiate a
 * prefab under a set parent object, while the more-games and Game Center buttons call
 * NativeExtention.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
    public UIEventListener m_optionButtonEL;
    public UIEventListener m_statsButtonEL;
    public UIEventListener m_moreGameButtonEL;
    public UIEventListener m_GameCenterButtonEL;
    public GameObject m_panelOptionPrefeb;
    public GameObject m_panelOptionPos;
    public GameObject m_panelStatsPrefab;
    public GameObject m_panelStatsPos;

	// Use this for initialization
	void Start () {
        m_optionButtonEL.onClick = OptionButtonClick;
        m_statsButtonEL.onClick = StatsButtonClick;
        m_moreGameButtonEL.onClick = OnMoreGameButtonClick;
        m_GameCenterButtonEL.onClick = OnGameCenterButtonClick;
	}

    void Update()
    {
        
    }

    void OptionButtonClick(GameObject go)
    {
        // Each click adds a new panel instance; nothing here checks whether one is already open.
        NGUITools.AddChild(m_panelOptionPos, m_panelOptionPrefeb);
    }

    void StatsButtonClick(GameObject go)
    {
        NGUITools.AddChild(m_panelStatsPos, m_panelStatsPrefab);
    }

    void OnMoreGameButtonClick(GameObject go)
    {
        NativeExtention.Instance.MoreGame();
    }

    void OnGameCenterButtonClick(GameObject go)
    {
        NativeExtention.Instance.ShowGameCenter();
    }
}
