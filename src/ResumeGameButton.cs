/*
 * Closes the referenced screen and resumes through PauseWaiter, with a three-second delay only
 * once the game has started.
 */
using UnityEngine;

public class ResumeGameButton : ButtonBase {

	public GameScreen screenReference;

	// Use this for initialization
	void Start () 
	{
		SetListenToEscape(true);
	}

	protected override void _OnClick()
	{
		screenReference.ExitScreen ();

		if(GameFlowControl.GameHasStarted)
			PauseWaiter.ResumeWithDelay(3.0f);
		else 
			PauseWaiter.ResumeWithDelay (0f);
			
	}
}
