/*
 * Lazily created singleton the game calls for store, rating, leaderboard and purchase actions.
 * Awake creates a NativeAndroid plugin unless one was assigned in the inspector. Each action
 * method wraps its action in a NativeParamBase and passes it to _plugin.Request, and scores go to
 * _plugin.ReportScore. CompleteBuyWool credits wool for a purchase, and the message methods only
 * log.
 */
using UnityEngine;
using System.Collections.Generic;

public class NativeExtention : MonoBehaviour, INativeExtention
{
 	public enum EInAppPurchseID
	{
		InAppPurchase001,
		InAppPurchase002,
		InAppPurchase003,
		InAppPurchase004
	};
	
	public NativeBase _plugin;

	public static  string version = "1.0.0";

    private static NativeExtention _instance;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static NativeExtention Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType( typeof( NativeExtention ) ) as NativeExtention;
                
                // Only an instance created here is marked DontDestroyOnLoad; one found in the
                // scene keeps its normal lifetime.
                if (!_instance)
                {
                    _instance      = new GameObject("Native Extention").AddComponent( typeof( NativeExtention ) ) as NativeExtention;
					DontDestroyOnLoad(_instance);
                }
            }
            
            return _instance;
        }
    }

    private void Awake()
    {
		if(_plugin == null)
		{
         	_plugin = ScriptableObject.CreateInstance<NativeAndroid>();
		}
    }

	public void LoadStore()
	{
		Debug.Log("LoadStore");
		NativeParamBase param = new NativeParamBase( NativeAction.LoasdStore );
		_plugin.Request( param );
	}

	public void InAppPurchase( EInAppPurchseID inAppPurchaseID )
	{
		Debug.Log("MoreGame" + inAppPurchaseID);
		NativeParamBase param = null;
		// Each enum value maps one-to-one to the NativeAction of the same name.
		switch( inAppPurchaseID )
		{
		    case EInAppPurchseID.InAppPurchase001 : param = new NativeParamBase( NativeAction.InAppPurchase001 ); break;
		    case EInAppPurchseID.InAppPurchase002 : param = new NativeParamBase( NativeAction.InAppPurchase002 ); break;
		    case EInAppPurchseID.InAppPurchase003 : param = new NativeParamBase( NativeAction.InAppPurchase003 ); break;
		    case EInAppPurchseID.InAppPurchase004 : param = new NativeParamBase( NativeAction.InAppPurchase004 ); break;
		}
		_plugin.Request( param );
	}

	public void MoreGame()
	{
		Debug.Log("MoreGame");
		NativeParamBase param = new NativeParamBase( NativeAction.MoreGame );
		_plugin.Request( param );
	}

	public void ReportScore( string boardID, int score )
	{
		Debug.Log("ReportScore BoardID: " + boardID + " score :" + score);
		_plugin.ReportScore( boardID, score );
	}

	public void ShowGameCenter()
	{
		Debug.Log("ShowGameCenter");
		NativeParamBase param = new NativeParamBase( NativeAction.ShowGameCenter );
		_plugin.Request( param );
	}

	public void Rating()
	{
		Debug.Log("Rating");
		NativeParamBase param = new NativeParamBase( NativeAction.Rating );
		_plugin.Request( param );
	}

	public void CompleteBuyWool ( string id )
	{
		// The id is 1-based and converted to a 0-based price index: "2" adds GetWoolPrice(0, 1). A
		// non-numeric id makes int.Parse throw and nothing is credited.
		DataManager.Instance.myWool.Value += DataManager.Instance.GetWoolPrice ( 0, int.Parse ( id )-1 );
	}

	public void Authorized()
	{
		Debug.Log("Authorized");
	}
	
	public void SendMessage( string message, string receiverId, string executeUrl )
	{
		Debug.Log("SendMessage");
	}

	public void SendImageMessage( string templateId, string receiverId, string imagePath, string executeUrl, Dictionary<string, string> metaInfo )
	{
		Debug.Log("SendImageMessage");
	}
}
