/*
 * Back button with escape listening on, which exits its owning screen.
 */
using UnityEngine;

public class BackButton : ButtonBase {

    public GameScreen owningScreen;
	// Use this for initialization
	void Start () {
        SetListenToEscape(true);
    }
    
    protected override void _OnClick()
    {
        // A click in any state other than Active is ignored.
        if (owningScreen.State != ScreenState.Active)
        {
            return;
        }
        Debug.Log("clicking");
        owningScreen.ExitScreen();
    }
}
