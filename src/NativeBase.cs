/*
 * Abstract platform bridge held as a ScriptableObject; subclasses implement the two abstract calls
 * and may replace the four leaderboard IDs, which start empty.
 */
using UnityEngine;

public abstract class NativeBase : ScriptableObject, IPlatformInterface {

    public abstract void Request( NativeParamBase param );
	
	public abstract void ReportScore( string boardID, int score );
	
	public string bestScore { get; set; } = string.Empty;
	public string highestCombo { get; set; } = string.Empty;
	public string highestKilledWolf { get; set; } = string.Empty;
	public string highestSavedSheep { get; set; } = string.Empty;
}
