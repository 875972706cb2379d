using UnityEngine;

public abstract class NativeBase : ScriptableObject {

    public abstract void Request( NativeParamBase param );
	
	public abstract void ReportScore( string boardID, int score );
	
	public string bestScore = string.Empty;
	public string highestCombo = string.Empty;
	public string highestKilledWolf = string.Empty;
	public string highestSavedSheep = string.Empty;
}
