/*
 * Builds a four-row shop that trades wool for coins. Start wires each row's buy button to one
 * handler and shows each row's count and wool price. The handler stores the chosen row in m_index
 * and opens either a buy popup or a wool-shortage popup. A confirm is handled later by the popup's
 * delegate, which reads m_index, so the row set at click time decides what it does.
 */
using UnityEngine;

public class InAppCoin : MonoBehaviour {
    private Coin[] m_coins;
    /// <summary>
    /// Row chosen by the last buy click. OnBuyButtonClick writes it and BuyClickDelegate reads it
    /// when the popup is confirmed.
    /// </summary>
    int m_index;

	// Use this for initialization
	void Start () {
        m_coins = new Coin[4];
        Transform gridTr = transform.FindChild("Grid").transform;

        for(int i=0; i<m_coins.Length; i++)
        {
            Transform childTr = gridTr.FindChild("Coin"+(i+1)).transform;

            m_coins[i].buyButtonListener = childTr.FindChild("Button"+(i+1)).GetComponent<UIEventListener>();
            m_coins[i].buyButtonListener.onClick = OnBuyButtonClick;

            m_coins[i].countLabel = childTr.FindChild("Count Label").GetComponent<UILabel>();
            // GetCoinPrice(0, i) is the coin count a row grants and GetCoinPrice(1, i) is its wool
            // cost, which is how the purchase code adds and subtracts them.
            m_coins[i].countLabel.text = "x" + DataManager.Instance.GetCoinPrice(0, i).ToString();

            m_coins[i].priceLabel = childTr.FindChild("Price Label").GetComponent<UILabel>();
            m_coins[i].priceLabel.text = DataManager.Instance.GetCoinPrice(1, i).ToString();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnBuyButtonClick(GameObject go)
    {
        // A name outside Button1..Button4 leaves m_index at its previous value, which is 0 before
        // any click.
        if (go.name == "Button1")
        {
            print("CoinBuyButtonClick1");
            m_index = 0;
        }
        else if (go.name == "Button2")
        {
            print("CoinBuyButtonClick2");
            m_index = 1;
        }
        else if (go.name == "Button3")
        {
            print("CoinBuyButtonClick3");
            m_index = 2;
        }
        else if (go.name == "Button4")
        {
            print("CoinBuyButtonClick4");
            m_index = 3;
        }

        // Example: clicking Button2 sets m_index to 1. If the wool total is at least
        // GetCoinPrice(1, 1), a Buy popup opens; otherwise the shortage popup opens.
        if (DataManager.Instance.myWool.Value >= DataManager.Instance.GetCoinPrice(1, m_index))
        {
            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            int price = DataManager.Instance.GetCoinPrice(0, m_index);
            // The explanation text is picked by exact coin count. A count other than these four
            // keeps the prefab's default text.
            if (price == 5000)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyCoin5");
            }
            else if (price == 30000)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyCoin30");
            }
            else if (price == 70000)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyCoin70");
            }
            else if (price == 240000)
            {
                popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyCoin240");
            }

            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");
            popup.GetComponent<UIPopup>().SetClickDelegate(BuyClickDelegate);
        }
        else
        {
            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);
            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Wool") + " " + Localization.instance.Get("ShortageMove");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
            // Confirming the shortage popup opens the wool shop instead of buying anything.
            popup.GetComponent<UIPopup>().SetClickDelegate(GetClickDelegate);
        }
    }

    void BuyClickDelegate(UIPopupState state)
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.BUTTON, 1f, 1f);

        if (state == UIPopupState.CONFIRM)
        {
            // Deducts the wool cost and credits the coins for the row stored in m_index.
            DataManager.Instance.myWool.Value -= DataManager.Instance.GetCoinPrice(1, m_index);
            DataManager.Instance.myMoney.Value += DataManager.Instance.GetCoinPrice(0, m_index);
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
