/*
 * Button with escape listening on that pops the current screen and loads MainMenu.
 */
using UnityEngine;

public class GameOverMainButton : ButtonBase {

	// Use this for initialization
	void Start () {
        SetListenToEscape(true);
    }

    protected override void _OnClick()
    {
        ScreenManager.instance.PopScreen();   
        LoadScreenLogic.LoadLevel("MainMenu");
    }
}
