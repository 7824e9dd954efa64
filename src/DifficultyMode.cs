using UnityEngine;

/// <summary>
/// Keeps the chosen difficulty of each level in the player prefs, under a key made from the level's
/// name, and the index last picked on the level select screen.
/// </summary>
public static class DifficultyMode
{
	public enum DMode
	{
		Easy,
		Normal,
		Hard
	}

	const string KEY_PREFIX = "difficulty_";
	const string LEVEL_SELECT_KEY = "levelSelectDifficulty";

	public static string GetDifficultyKeyWithLevelName(string levelName)
	{
		return KEY_PREFIX + levelName;
	}

	/// <summary>
	/// The key of the level that is loaded now.
	/// </summary>
	public static string GetDifficultyKey()
	{
		return GetDifficultyKeyWithLevelName(Application.loadedLevelName);
	}

	public static DMode GetDifficulty()
	{
		return (DMode)PlayerPrefs.GetInt(GetDifficultyKey(), (int)DMode.Normal);
	}

	public static void SetDifficulty(string key, DMode mode)
	{
		PlayerPrefs.SetInt(key, (int)mode);
	}

	public static int GetLevelSelectDifficultyIndex()
	{
		return PlayerPrefs.GetInt(LEVEL_SELECT_KEY, 0);
	}

	public static void SetLevelSelectDifficulty(int index)
	{
		PlayerPrefs.SetInt(LEVEL_SELECT_KEY, index);
	}
}
