/*
 * Starts the chosen level after calibration by logging the saved position preference, resetting
 * theme music, popping this screen and loading UIState's level.
 */
using UnityEngine;

public class AssumePositionStartButton : ButtonBase
{
	protected override void _OnClick()
	{
		string positionPreference = PlayerPrefs.GetString("positionPreference", "regular");
		SocialGamingManager.logEvent("calibration_" + positionPreference);
		
		ThemeMusicResetter.ResetOnStart();
		ScreenManager.instance.PopScreen();
		// The level's checkpoint data is wiped only once, because the flag is cleared right after.
		if (UIState.Instance.ClearLevelData)
		{
			CheckpointMonitor.ClearCheckpointData(UIState.Instance.LevelToLoad);
			UIState.Instance.ClearLevelData = false;
		}
		LoadScreenLogic.LoadLevel(UIState.Instance.LevelToLoad);
	}
}
