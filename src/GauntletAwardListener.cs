using UnityEngine;

/// <summary>
/// Placed in a level that gives medals: while it is enabled, the awards reported for the round unlock
/// that level's medal at the current difficulty. In other rounds the reports do nothing. Finishing the
/// level gives its finished medal, and the first-try medal when the run started at the beginning.
/// </summary>
public class GauntletAwardListener : MonoBehaviour
{
	static GauntletAwardListener _active;

	bool _fromStart;

	void OnEnable()
	{
		_active = this;
		Messenger<CheckpointTag, int>.AddListener(StartingPrefabSelector.MSG_ONLOADEDLEVEL, OnLoadLevel);
		Messenger.AddListener(CheckpointMonitor.MSG_LEVEL_FINISHED, OnLevelFinished);
	}

	void OnDisable()
	{
		if (_active == this)
		{
			_active = null;
		}
		Messenger<CheckpointTag, int>.RemoveListener(StartingPrefabSelector.MSG_ONLOADEDLEVEL, OnLoadLevel);
		Messenger.RemoveListener(CheckpointMonitor.MSG_LEVEL_FINISHED, OnLevelFinished);
	}

	void OnLoadLevel(CheckpointTag tag, int checkpointCount)
	{
		_fromStart = tag == CheckpointTag.STARTPOS;
	}

	void OnLevelFinished()
	{
		Unlock(AwardType.FinishedGame);
		if (_fromStart)
		{
			Unlock(AwardType.FirstTry);
		}
	}

	static void Unlock(AwardType type)
	{
		AwardManager.instance.UnlockAward(GameFlowControl.CurrentGameType, DifficultyMode.GetDifficulty(), type);
	}

	public static void UnlockPointoniumAward()
	{
		if (_active != null)
		{
			Unlock(AwardType.PointoniumCollector);
		}
	}
}
