/*
 * When its jewel is lit, picks the level to load and queues the UI_AssumeThePosition screen after
 * nextScreenDelay. The level is the Lockdown tutorial while the tutcomplete preference is 0 (also
 * its default), otherwise Classic or its old-school variant.
 */
using UnityEngine;

public class ClassicButton : ButtonBase
{
    public float nextScreenDelay = 0.5f;

    protected override void _OnClick()
    {
        if (IsLit())
        {
            int complete = PlayerPrefs.GetInt("tutcomplete", 0);

            if (complete == 0)
            {
                UIState.Instance.LevelToLoad = "Lockdown";
            }
            else
            {
                UIState.Instance.LevelToLoad = "Classic";
                if (Preferences.IsClassicOldSchool())
                {
                    UIState.Instance.LevelToLoad = "Classic_oldschool";
                }
            }
            ScreenManager.instance.AddScreen("UI_AssumeThePosition", nextScreenDelay);
            // The logged event follows the old-school preference even when the tutorial level was
            // picked.
            if (Preferences.IsClassicOldSchool())
            {
                SocialGamingManager.logEvent("selected_classic_oldschool", false);
            }
            else
            {
                SocialGamingManager.logEvent("selected_classic", false);
            }
        }
    }

    /// <summary>
    /// With no JewelDimmer on this object or its children, the button counts as lit.
    /// </summary>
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
