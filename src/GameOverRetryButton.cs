/*
 * Restarts the current level, first saving the difficulty from the cycle button when it differs
 * from the current one.
 */
using UnityEngine;

public class GameOverRetryButton : ButtonBase {

    public GameOverCycleDifficultyButton nextDifficulty;

    protected override void _OnClick()
    {
        DifficultyMode.DMode currentDifficulty = DifficultyMode.GetDifficulty();
        if (nextDifficulty.GetCurrentDifficulty() != currentDifficulty)
        {
            DifficultyMode.SetDifficulty(DifficultyMode.GetDifficultyKey(), nextDifficulty.GetCurrentDifficulty());
        }
		SocialGamingManager.logEvent ("retry_clicked", false);		
        ScreenManager.instance.PopScreen();        
        // Reloads the level by name only after the screen has been popped.
        LoadScreenLogic.LoadLevel(Application.loadedLevelName);        
    }
}
