/*
 * Builds a four-row shop that trades wool for slingshots. Start wires each row's button to one
 * handler and shows each row's count and wool price. The handler records the row in m_index and
 * opens a buy popup or a shortage popup. When the buy popup is confirmed, its delegate uses
 * m_index to deduct wool and add slingshots, so the row chosen at click time is the one charged.
 */
using UnityEngine;

public class InAppSlingshot : MonoBehaviour {
    private Slingshot[] m_slingshots;
    /// <summary>
    /// Set by OnBuyButtonClick and read later by BuyClickDelegate; it is shared state between the
    /// click and the confirm.
    /// </summary>
    private int m_index;

	// Use this for initialization
	void Start () {
        m_slingshots = new Slingshot[4];
        Transform gridTr = transform.FindChild("Grid").transform;

        for (int i = 0; i < m_slingshots.Length; i++)
        {
            Transform childTr = gridTr.FindChild("Slingshot" + (i + 1)).transform;
            
            m_slingshots[i].buyButtonListener = childTr.FindChild("Button" + (i + 1)).GetComponent<UIEventListener>();
            m_slingshots[i].buyButtonListener.onClick = OnBuyButtonClick;

            m_slingshots[i].countLabel = childTr.FindChild("Count Label").GetComponent<UILabel>();
            // GetTweakerPrice(0, i) is the slingshot count a row grants and GetTweakerPrice(1, i)
            // is its wool cost.
            m_slingshots[i].countLabel.text = "x" + DataManager.Instance.GetTweakerPrice(0, i).ToString();

            m_slingshots[i].priceLabel = childTr.FindChild("Price Label").GetComponent<UILabel>();
            m_slingshots[i].priceLabel.text = DataManager.Instance.GetTweakerPrice(1, i).ToString();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnBuyButtonClick(GameObject go)
    {
        // Maps the button name to a row index. An unmatched name keeps the previous m_index, which
        // is 0 before any click.
        if (go.name == "Button1")
        {
            print("SlingshotBuyButtonClick1");
            m_index = 0;
        }
        else if (go.name == "Button2")
        {
            print("SlingshotBuyButtonClick2");
            m_index = 1;
        }
        else if (go.name == "Button3")
        {
            print("SlingshotBuyButtonClick3");
            m_index = 2;
        }
        else if (go.name == "Button4")
        {
            print("SlingshotBuyButtonClick4");
            m_index = 3;
        }

        // Example: Button3 sets m_index to 2. The Buy popup opens only if the wool total is at
        // least GetTweakerPrice(1, 2).
        if (DataManager.Instance.myWool.Value >= DataManager.Instance.GetTweakerPrice(1, m_index))
        {
            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            int price = DataManager.Instance.GetTweakerPrice(0, m_index);
            // Text is chosen by exact count. Counts other than 5, 12, 30 and 99 keep the prefab's
            // default text.
            if (price == 5)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuySlingshot5");
            }
            else if (price == 12)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuySlingshot12");
            }
            else if (price == 30)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuySlingshot30");
            }
            else if (price == 99)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuySlingshot99");
            }

            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");
            popup.GetComponent<UIPopup>().SetClickDelegate(BuyClickDelegate);
        }
        else
        {
            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);
            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Wool") + " " + Localization.instance.Get("ShortageMove");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
            // On confirm, GetClickDelegate opens the wool shop so the player can get more wool.
            popup.GetComponent<UIPopup>().SetClickDelegate(GetClickDelegate);
        }
    }

    void BuyClickDelegate(UIPopupState state)
    {
        // The click sound plays for every popup result, before the confirm check.
        SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.BUTTON, 1f, 1f);

        if (state == UIPopupState.CONFIRM)
        {
            DataManager.Instance.myWool.Value -= DataManager.Instance.GetTweakerPrice(1, m_index);
            // Adds the row's slingshot count to the saved total after paying its wool cost.
            DataManager.Instance.m_numSlingshot.Value += DataManager.Instance.GetTweakerPrice(0, m_index);
        }
    }

    void GetClickDelegate(UIPopupState state)
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.BUTTON, 1f, 1f);

        if (state == UIPopupState.CONFIRM)
        {
            UILobbyController.Instance.ShowWoolInAppPanel();
        }
    }
}
