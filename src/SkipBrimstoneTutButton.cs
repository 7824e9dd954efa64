/*
 * Skips the tutorial by popping this screen and loading UIState's chosen level directly.
 */
using UnityEngine;

public class SkipBrimstoneTutButton : ButtonBase
{
	// Use this for initialization
	void Start ()
	{	
	}
	
	protected override void _OnClick()
	{		
		ScreenManager.instance.PopScreen();
		LoadScreenLogic.LoadLevel(UIState.Instance.LevelToLoad);					
	}	
}	
