/*
 * Android implementation of the native bridge. The constructor fetches the current Unity activity
 * through JNI and sets the four leaderboard IDs. Request turns each action into a Java method call
 * on that activity, except LoasdStore, which does nothing. Scores go through Unity's Social API,
 * which AuthSocial switches to Google Play Games before signing in. ShowGameCenter opens the
 * leaderboard UI only when already signed in; otherwise it starts sign-in and the user must ask
 * again.
 */
using UnityEngine;

public class NativeAndroid : NativeBase
{
	public AndroidJavaObject _activity;
	bool _authenticating = false;
	
	public NativeAndroid()
	{
		AndroidJavaClass  androidClass = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		_activity = androidClass.GetStatic< AndroidJavaObject >( "currentActivity" );

		bestScore = "YOUR_LEADERBOARD_ID_BEST_SCORE";
		highestCombo = "YOUR_LEADERBOARD_ID_HIGHEST_COMBO";
		highestKilledWolf = "YOUR_LEADERBOARD_ID_HIGHEST_KILLED_WOLF";
		highestSavedSheep = "YOUR_LEADERBOARD_ID_HIGHEST_SAVED_SHEEP";
	}
	
	public override void Request( NativeParamBase param )
	{
		switch( param._action )
		{
		case NativeAction.LoasdStore		: break;
		// The purchase slot is passed to Java as the string "1" to "4".
		case NativeAction.InAppPurchase001	: _activity.Call( "InAppPurchase", "1" ); break;
		case NativeAction.InAppPurchase002	: _activity.Call( "InAppPurchase", "2" ); break;
		case NativeAction.InAppPurchase003	: _activity.Call( "InAppPurchase", "3" ); break;
		case NativeAction.InAppPurchase004	: _activity.Call( "InAppPurchase", "4" ); break;
		case NativeAction.MoreGame			: _activity.Call( "MoreGame" ); break;
		case NativeAction.ShowGameCenter	: ShowGameCenter(); break;
		case NativeAction.Rating			: _activity.Call( "Rating" ); break;
		}
	}

	public override void ReportScore( string boardID, int score )
	{
		// Reporting is fire-and-forget: the callback only logs success or failure and nothing is
		// retried.
		Social.ReportScore( score, boardID, (bool success) => {

            Debug.Log( success ? "Reported " + boardID.ToString() + " " + score.ToString() + " successfully" : "Failed to report " + boardID.ToString() + " " + score.ToString() );
        });
	}

	void ShowGameCenter()
	{
		if (Social.Active.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			AuthSocial();
		}
	}

	void AuthSocial()
	{
		// _authenticating prevents a second sign-in from starting while one is still pending.
		if(Social.Active.localUser.authenticated || _authenticating)
			return;
			
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
		GooglePlayGames.PlayGamesPlatform.Activate ();
		
		// Authenticate and register a ProcessAuthentication callback
		// This call needs to be made before we can proceed to other calls in the Social API
		_authenticating = true;
		Social.localUser.Authenticate( (bool success) => 
        {
			// Cleared on both outcomes so a failed sign-in can be retried.
			_authenticating = false;
            
            if (success)
            {
                Debug.LogWarning("Success");
                // A successful sign-in is stored in PlayerPrefs under "GameCenterAuth" as 1;
                // failure leaves the key untouched.
                PlayerPrefs.SetInt( "GameCenterAuth", 1 );
            }
            else
            {
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
	}
}
