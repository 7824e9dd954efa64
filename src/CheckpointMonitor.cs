using UnityEngine;

/// <summary>
/// Tracks a run of the loaded level at its difficulty: counts the checkpoints cleared and saves the
/// count, and on start tells the level where the player starts ("onload": the start, or the last
/// checkpoint reached with the count). Clearing the last one finishes the level.
/// </summary>
public class CheckpointMonitor : MonoBehaviour
{
	public static string MSG_CHECKPOINT_CLEARED = "checkpointCleared";
	public static string MSG_LEVEL_FINISHED = "levelFinished";

	// The level's number of checkpoints; clearing them all finishes it.
	public int checkpointsInLevel;

	CheckpointProgressData _progress;

	public int CheckpointCount { get { return _progress.checkpointCount; } }

	public bool Finished { get { return checkpointsInLevel > 0 && CheckpointCount >= checkpointsInLevel; } }

	/// <summary>
	/// The prefs key of the loaded level's progress at the current difficulty.
	/// </summary>
	public static string GetRuntimeKey()
	{
		return CheckpointProgressData.GetKey(Application.loadedLevelName, DifficultyMode.GetDifficulty());
	}

	public static void ClearCheckpointData()
	{
		PlayerPrefs.SetString(GetRuntimeKey(), "{}");
	}

	/// <summary>
	/// Clears a level's progress at the difficulty chosen for it, before it is loaded.
	/// </summary>
	public static void ClearCheckpointData(string levelName)
	{
		int mode = PlayerPrefs.GetInt(DifficultyMode.GetDifficultyKeyWithLevelName(levelName), (int)DifficultyMode.DMode.Normal);
		PlayerPrefs.SetString(CheckpointProgressData.GetKey(levelName, (DifficultyMode.DMode)mode), "{}");
	}

	void Awake()
	{
		_progress = CheckpointProgressData.GetData(Application.loadedLevelName, DifficultyMode.GetDifficulty());
		Messenger.AddListener(MSG_CHECKPOINT_CLEARED, OnCheckpointCleared);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(MSG_CHECKPOINT_CLEARED, OnCheckpointCleared);
	}

	void Start()
	{
		CheckpointTag tag = CheckpointCount == 0 ? CheckpointTag.STARTPOS : CheckpointTag.CHECKPOINT;
		Messenger<CheckpointTag, int>.Invoke(StartingPrefabSelector.MSG_ONLOADEDLEVEL, tag, CheckpointCount);
	}

	void OnCheckpointCleared()
	{
		_progress.checkpointCount++;
		_progress.Save(Application.loadedLevelName);
		if (Finished)
		{
			Messenger.Invoke(MSG_LEVEL_FINISHED);
			// The monitor sits on the game controller or a child of it.
			transform.root.gameObject.SendMessage("OnCompleteLevel", SendMessageOptions.DontRequireReceiver);
		}
	}
}
