using UnityEngine;
using TinyJSON;

/// <summary>
/// A level's saved checkpoint progress at one difficulty, kept in the prefs as a JSON object; "{}" is
/// no progress.
/// </summary>
public class CheckpointProgressData
{
	public DifficultyMode.DMode mode;
	public int checkpointCount;

	public static string GetKey(string levelName, DifficultyMode.DMode mode)
	{
		return "checkpoints_" + levelName + "_" + mode;
	}

	public static CheckpointProgressData GetData(string levelName, DifficultyMode.DMode mode)
	{
		CheckpointProgressData data = new CheckpointProgressData();
		data.mode = mode;
		Variant saved = JSON.Load(PlayerPrefs.GetString(GetKey(levelName, mode), "{}"));
		if (saved.ContainsKey("checkpointCount"))
		{
			data.checkpointCount = (int)saved["checkpointCount"];
		}
		return data;
	}

	public void Save(string levelName)
	{
		PlayerPrefs.SetString(GetKey(levelName, mode), "{\"checkpointCount\":" + checkpointCount + "}");
	}
}
