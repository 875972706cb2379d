/// <summary>
/// The leaderboard ids of the platform plug-in, one for each reported record.
/// </summary>
public interface IPlatformInterface
{
	string bestScore { get; }
	string highestCombo { get; }
	string highestKilledWolf { get; }
	string highestSavedSheep { get; }
}
