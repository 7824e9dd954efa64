using UnityEngine;

/// <summary>
/// The game's scene loads go through here.
/// </summary>
public static class GameStartUp
{
	public static void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}

	public static AsyncOperation LoadLevelAsync(string levelName)
	{
		return Application.LoadLevelAsync(levelName);
	}
}
