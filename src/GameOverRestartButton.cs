/*
 * After the player confirms, restarts the current level at the difficulty picked on the cycle
 * button. It stores that difficulty when it differs from the active one, clears saved checkpoint
 * data, logs the retry, pops the game-over screen and reloads the scene.
 */
using UnityEngine;

public class GameOverRestartButton : ButtonBase {
    public GameOverCycleDifficultyButton nextDifficulty;

    protected override void _OnClick()
    {
        ConfirmDialogue.ShowConfirmRestartScreen(() =>
        {
            ClearLevelProgress();
        }, null);      
    }

    void ClearLevelProgress() {
        DifficultyMode.DMode cur = DifficultyMode.GetDifficulty();
        if (nextDifficulty.GetCurrentDifficulty() != cur)  {
            DifficultyMode.SetDifficulty(DifficultyMode.GetDifficultyKey(), nextDifficulty.GetCurrentDifficulty());
        }
            
        // Clearing the checkpoint data before the reload makes the level start over from the
        // beginning rather than from a checkpoint.
        CheckpointMonitor.ClearCheckpointData();
        SocialGamingManager.logEvent("retry_clicked", false);
        ScreenManager.instance.PopScreen();
        LoadScreenLogic.LoadLevel(Application.loadedLevelName);
      
    }

    
}
