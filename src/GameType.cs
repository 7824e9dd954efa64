/// <summary>
/// Identifies four game levels by explicit values zero through three.
/// </summary>
public enum GameType
{
	Lockdown = 0,
	PointoniumMines = 1,		
	LevelThree = 2,
	LevelFour = 3
}
