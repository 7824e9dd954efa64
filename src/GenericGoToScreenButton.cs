/*
 * Adds the named screen after delay seconds.
 */
using UnityEngine;

public class GenericGoToScreenButton : ButtonBase {

    public string targetScreenName;
    public float delay;

    protected override void _OnClick()
    {
        // Clicks do nothing while an ad is showing over a news item.
        if (SYVEVOAds.IsShowingOverNewsItem)
        {
            return;
        }
        
        ScreenManager.instance.AddScreen(targetScreenName, delay);
    }
}
