using UnityEngine;

public class PauseRestartCheckpointGauntlet : ButtonBase {
    protected override void _OnClick() {
        SocialGamingManager.logEvent("pause_retry_checkpoint_clicked");
        // Closing the pause screen and starting the load keeps the checkpoint progress, so play
        // resumes from the last checkpoint.
        ScreenManager.instance.PopScreen(); // close the pause screen
        LoadScreenLogic.LoadLevel(Application.loadedLevelName); // start the level loading process
        // Clears freezes and resumes immediately, so the game is not left frozen or paused while
        // the level loads.
        Freezer.ClearFreezeStack();
        PauseWaiter.ResumeWithDelay(0f);
    }
}
