/// <summary>
/// Reports a record to a leaderboard of the platform.
/// </summary>
public interface INativeExtention
{
	void ReportScore( string boardID, int score );
}
