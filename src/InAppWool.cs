/*
 * Shows four wool packs for real-money purchase and passes a confirmed choice to the native store.
 * Start fills each row's count and dollar price from DataManager.GetWoolPrice and routes the four
 * buy buttons to one handler. Each button opens a confirm popup bound to its own BuyWoolN
 * delegate. On confirm, that delegate passes the matching product id to
 * NativeExtention.InAppPurchase; this class never credits wool itself.
 */
using UnityEngine;

public class InAppWool : MonoBehaviour {
    private Wool[] m_wools;

	// Use this for initialization
	void Start () {
        m_wools = new Wool[4];
        Transform gridTr = transform.FindChild("Grid").transform;

        for (int i = 0; i < m_wools.Length; i++)
        {
            Transform childTr = gridTr.FindChild("Wool" + (i + 1)).transform;

            m_wools[i].buyButtonListener = childTr.FindChild("Button" + (i + 1)).GetComponent<UIEventListener>();
            m_wools[i].buyButtonListener.onClick = OnBuyButtonClick;

            m_wools[i].countLabel = childTr.FindChild("Count Label").GetComponent<UILabel>();
            m_wools[i].countLabel.text = "x" + DataManager.Instance.GetWoolPrice(0, i).ToString();

            m_wools[i].priceLabel = childTr.FindChild("Price Label").GetComponent<UILabel>();
            // Prices are kept in thousandths, so a stored 1990 shows as "$ 1.99" after dividing by
            // 1000f.
            m_wools[i].priceLabel.text = "$ " + (DataManager.Instance.GetWoolPrice(1, i)/1000f).ToString();
    	}
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnBuyButtonClick(GameObject go)
    {
        // This handler has no balance check and no shared index; each button binds its own
        // delegate. A name outside Button1..Button4 opens no popup.
        if (go.name == "Button1")
        {
            print("WoolBuyButtonClick1");

            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyWool1");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");

            popup.GetComponent<UIPopup>().SetClickDelegate(BuyWool1);
        }
        else if (go.name == "Button2")
        {
            print("WoolBuyButtonClick2");

            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyWool2");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");

            popup.GetComponent<UIPopup>().SetClickDelegate(BuyWool2);
        }
        else if (go.name == "Button3")
        {
            print("WoolBuyButtonClick3");

            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyWool3");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");

            popup.GetComponent<UIPopup>().SetClickDelegate(BuyWool3);
        }
        else if (go.name == "Button4")
        {
            print("WoolBuyButtonClick4");

            GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);

            popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("BuyWool4");
            popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Buy");

            popup.GetComponent<UIPopup>().SetClickDelegate(BuyWool4);
        }
        
    }

    /// <summary>
    /// Only CONFIRM starts a purchase. Any other popup state does nothing, and these delegates play
    /// no sound.
    /// </summary>
    void BuyWool1(UIPopupState state)
    {
        if (state == UIPopupState.CONFIRM)
        {
            // Product 001 pairs with Button1, and the other three delegates follow the same
            // numbering.
            NativeExtention.Instance.InAppPurchase(NativeExtention.EInAppPurchseID.InAppPurchase001);
        }
    }

    void BuyWool2(UIPopupState state)
    {
        if (state == UIPopupState.CONFIRM)
        {
            NativeExtention.Instance.InAppPurchase(NativeExtention.EInAppPurchseID.InAppPurchase002);
        }
    }

    void BuyWool3(UIPopupState state)
    {
        if (state == UIPopupState.CONFIRM)
        {
            NativeExtention.Instance.InAppPurchase(NativeExtention.EInAppPurchseID.InAppPurchase003);
        }
    }

    void BuyWool4(UIPopupState state)
    {
        if (state == UIPopupState.CONFIRM)
        {
            NativeExtention.Instance.InAppPurchase(NativeExtention.EInAppPurchseID.InAppPurchase004);
        }
    }
}
