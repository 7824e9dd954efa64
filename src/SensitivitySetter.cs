/*
 * Loads the saved tilt sensitivity into this object's slider at Start.
 */
using UnityEngine;

public class SensitivitySetter : MonoBehaviour
{
	private UISlider slider;
	
	void Start ()
	{
		slider = gameObject.GetComponent<UISlider>();
		slider.sliderValue = TiltSensitivitySetting.GetTiltSetting();
	}
}
