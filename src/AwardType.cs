/// <summary>
/// The medals a level gives at each difficulty.
/// </summary>
public enum AwardType
{
	FinishedGame,
	PointoniumCollector,
	FirstTry
}
