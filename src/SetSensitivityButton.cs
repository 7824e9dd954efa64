/*
 * Saves the slider's value as tilt sensitivity, then pops the screen.
 */
using UnityEngine;

public class SetSensitivityButton : ButtonBase
{
	public UISlider slider;
	
	protected override void _OnClick()
	{
		TiltSensitivitySetting.SetTiltSetting( slider.sliderValue );
		ScreenManager.instance.PopScreen();
	}
}
