/*
 * Pause button that, when clicked or when the app goes to the background, opens the pause screen,
 * blurs the camera and pauses the game, provided it is enabled and not already paused. Two
 * Messenger events toggle enabled; they are registered in Awake and removed in OnDestroy.
 * Returning to the app while paused shows an ad.
 */
using UnityEngine;

public class PauseTriggerListener : ButtonBase
{
	private void Start () 
	{
		SYVEVOAds.CachePause();
		this.SetListenToEscape(true);
        PauseManager.instance.Resume();
	}

    private void Awake()
    {
        Messenger.AddListener("DisablePauseTrigger", DisablePause);
        Messenger.AddListener("EnablePausing", EnablePausing);
        // Because the component starts disabled, Unity defers Start until the first EnablePausing
        // message.
        enabled = false;
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener("DisablePauseTrigger", DisablePause);
        Messenger.RemoveListener("EnablePausing", EnablePausing);
    }

    private void DisablePause()
    {
        enabled = false;
    }

    private void EnablePausing()
    {
        enabled = true;
    }

    protected override void _OnClick()
    {
        if (PauseManager.instance.isPaused == false && enabled)
        {
            ScreenManager.instance.AddScreen("UI_PauseScreen");
            BlurTrigger.TriggerCamBlurOn();
            PauseManager.instance.Pause();
        }
    }

    private void OnApplicationPause(bool paused)
	{
        if (paused)
        {
            if (PauseManager.instance.isPaused == false && enabled)
            {
                ScreenManager.instance.AddScreen("UI_PauseScreen");
                BlurTrigger.TriggerCamBlurOn();
                PauseManager.instance.Pause();
            }
        }
        else
        {
            if (PauseManager.instance.isPaused)
            {
                SYVEVOAds.ShowInPause();
            }
        }
	}
}
