/*
 * Closes the top screen, then runs the dialogue's confirm or cancel callback depending on isYes.
 */
using UnityEngine;

public class ConfirmButton : ButtonBase {

	public bool isYes;
	public ConfirmDialogue dialog;


	void Start () {
		if(!isYes)
			SetListenToEscape(true);
	}

	protected override void _OnClick(){
		ScreenManager.instance.PopScreen();
		
		if(isYes)
			dialog.OnConfirm();
		else
			dialog.OnCancel();
	}
}
