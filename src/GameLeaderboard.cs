/// <summary>
/// Names leaderboards: one per level and difficulty for four levels, plus two lifetime totals.
/// </summary>
public enum GameLeaderboard
{
	Level1_Easy,
	Level1_Normal,
	Level1_Hard,
	
	Level2_Easy,
	Level2_Normal,
	Level2_Hard,
	
	Level3_Easy,
	Level3_Normal,
	Level3_Hard,
	
	Level4_Easy,
	Level4_Normal,
	Level4_Hard,
	
	TotalGamesPlayed,
	TotalTimePlayed
}
