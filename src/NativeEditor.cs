/*
 * Editor version of the bridge: logs each request as its JSON string and each score instead of
 * calling any platform.
 */
using UnityEngine;

public class NativeEditor : NativeBase
{
	public override void Request( NativeParamBase param )
	{
        Debug.Log("KakaoPluginEditor");
        Debug.Log(param.getParamString());
    }

	public override void ReportScore( string boardID, int score )
	{
        Debug.Log("ReportScore BoardID: " + boardID + " score :" + score);
    }
}
