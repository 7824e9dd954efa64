/*
 * When its jewel is lit, sets CodeRed or its old-school variant as the level to load, logs the
 * matching event and queues the UI_AssumeThePosition screen after nextScreenDelay; a button with
 * no JewelDimmer beneath it counts as lit.
 */
using UnityEngine;

public class CodeRedButton : ButtonBase
{
    public float nextScreenDelay = 0.5f;

    protected override void _OnClick()
    {
        if (IsLit())
        {
            UIState.Instance.LevelToLoad = "CodeRed";
            if (Preferences.IsCodeRedOldSchool())
            {
                UIState.Instance.LevelToLoad = "CodeRed_oldschool";
                SocialGamingManager.logEvent("selected_codered_oldschool", false);
            }
            else
            {
                SocialGamingManager.logEvent("selected_codered", false);
            }
            ScreenManager.instance.AddScreen("UI_AssumeThePosition", nextScreenDelay);
        }
    }

    bool IsLit()
    {
        JewelDimmer dimmer = gameObject.GetComponentInChildren<JewelDimmer>();
        if (dimmer != null)
        {
            return dimmer.IsLit();
        }

        return true;
    }
}
