/*
 * Holds the confirm and cancel callbacks for a dialogue screen. The static helpers add a dialogue
 * prefab through ScreenManager and store the callbacks, which ConfirmButton invokes after popping
 * the screen.
 */
using UnityEngine;
using System;

public class ConfirmDialogue : MonoBehaviour {

	[Tooltip("optional msg")]
	public UILabel msgLabel;

	public System.Action confirmAction;
	public System.Action cancelAction;


	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Null callbacks are allowed, so a button with no action only closes the dialogue.
	/// </summary>
	public void OnConfirm(){
		if(confirmAction != null)
			confirmAction();
	}

	public void OnCancel(){
		if(cancelAction != null)
			cancelAction();
	}


	public static void ShowConfirmScreen(System.Action onConfirm, System.Action onCancel){
		GameObject screen = ScreenManager.instance.AddScreen("UI_Confirm");
		ConfirmDialogue dialog = screen.GetComponent<ConfirmDialogue>();
		dialog.cancelAction = onCancel;
		dialog.confirmAction = onConfirm;
	}


	public static void ShowConfirmRestartScreen(System.Action onConfirm, System.Action onCancel){
		GameObject screen = ScreenManager.instance.AddScreen("UI_ConfirmRestart");
		ConfirmDialogue dialog = screen.GetComponent<ConfirmDialogue>();
		dialog.cancelAction = onCancel;
		dialog.confirmAction = onConfirm;
	}

	public static void ShowConfirmScreen(string message, System.Action onConfirm, System.Action onCancel){
		GameObject screen = ScreenManager.instance.AddScreen("UI_ConfirmIAP");
		ConfirmDialogue dialog = screen.GetComponent<ConfirmDialogue>();

		dialog.cancelAction = onCancel;
		dialog.confirmAction = onConfirm;

		// The message is shown only if the prefab has a label wired; otherwise it is dropped.
		if(dialog.msgLabel != null){
			dialog.msgLabel.text = message;
		}
	}
}
