using UnityEngine;

/// <summary>
/// Placed in a level that gives medals: while it is enabled, the awards reported for the round unlock
/// that level's medal at the current difficulty. In other rounds the reports do nothing.
/// </summary>
public class GauntletAwardListener : MonoBehaviour
{
	static GauntletAwardListener _active;

	void OnEnable()
	{
		_active = this;
	}

	void OnDisable()
	{
		if (_active == this)
		{
			_active = null;
		}
	}

	public static void UnlockPointoniumAward()
	{
		if (_active != null)
		{
			AwardManager.instance.UnlockAward(GameFlowControl.CurrentGameType, DifficultyMode.GetDifficulty(), AwardType.PointoniumCollector);
		}
	}
}
