/*
 * Blocks a button's clicks for one second after each accepted click, counting down by the
 * inherited realTimeDelta. Subclasses can opt in with SetListenToEscape to treat Escape as a click
 * on Android and in the macOS editor.
 */
using UnityEngine;




public class ButtonBase : IgnoreTimeScale

{

	private float _clickTimeLeft = 0f;

	private float _clickTime = 1;

	private bool _listenToEscape = false;

	

	void Update()

	{

		UpdateRealTimeDelta();

		

		// The counter may go negative within a frame; the clamp at the end of Update resets it to
		// zero.
		_clickTimeLeft -= realTimeDelta;

		

		// Triggers Android's dedicated back button

		if (Application.platform == RuntimePlatform.Android 

		    || Application.platform == RuntimePlatform.OSXEditor)

		{

			if (_listenToEscape && Input.GetKeyUp(KeyCode.Escape))

			{

				GameScreen screen = NGUITools.FindInParents<GameScreen>(gameObject);

				

				// A button outside any GameScreen always reacts to Escape; one inside a screen
				// reacts only while that screen is on top.
				if (screen != null)
				{

					if (ScreenManager.instance.IsScreenOnTop(screen)) OnClick();

				}
				else
				{

					OnClick();	

				}
			}
		}

		if (_clickTimeLeft <= 0)

		{

			_clickTimeLeft = 0;

		}

	}

	

	protected void SetListenToEscape(bool listen)

	{

		_listenToEscape = listen;

	}



	protected bool IsClickable()

	{

		return _clickTimeLeft <= 0? true : false;

	}

	

	protected void Clicked()

	{

		_clickTimeLeft = _clickTime;

	}
	

	// Call back for child classes to use instead of OnClick

	protected virtual void _OnClick()

	{

	}

	

	// This is called when you click the button.

	void OnClick()

	{

		if (IsClickable()) 

		{

			_OnClick();

			// The cooldown restarts only after the subclass handler has run, and only for accepted
			// clicks.
			Clicked();

		}

	}

}
