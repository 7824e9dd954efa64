using UnityEngine;

/// <summary>
/// On the game controller of a level played at a difficulty: the lives each difficulty gives, and the
/// checkpoint monitor of the run (on this object or a child, unless the scene sets one).
/// </summary>
public class DifficultyModeSetup : MonoBehaviour
{
	// Lives for Easy, Normal and Hard.
	static readonly int[] MAX_LIVES = { 5, 3, 1 };

	public CheckpointMonitor currentMonitor;

	void Awake()
	{
		if (currentMonitor == null)
		{
			currentMonitor = GetComponentInChildren<CheckpointMonitor>();
		}
	}

	public static int GetMaxLivesForDifficulty()
	{
		return MAX_LIVES[(int)DifficultyMode.GetDifficulty()];
	}
}
