/*
 * Restarts the current level: it broadcasts LevelEndedFromPause, resets saved checkpoint progress
 * to an empty JSON object, closes the pause screen, clears freezes and reloads.
 */
using UnityEngine;

public class PauseRestartGauntlet : ButtonBase {
    protected override void _OnClick() {
        Messenger.Invoke("LevelEndedFromPause");

        string progKey = CheckpointMonitor.GetRuntimeKey();
        PlayerPrefs.SetString(progKey, "{}");


        SocialGamingManager.logEvent("pause_restart_clicked");
        ScreenManager.instance.PopScreen(); // close the pause screen
	    Freezer.ClearFreezeStack();
        LoadScreenLogic.LoadLevel( Application.loadedLevelName ); // start the level loading process
        PauseWaiter.ResumeWithDelay( 0f );
    }
}
