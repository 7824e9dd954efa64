/*
 * Button with escape listening on that exits the assigned screen.
 */
using UnityEngine;

public class GenericExitButton : ButtonBase {

    public GameScreen screen;
	// Use this for initialization
	void Start () {
        SetListenToEscape(true);
    }

    protected override void _OnClick()
    {
        screen.ExitScreen();
    }
}
