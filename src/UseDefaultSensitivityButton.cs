using UnityEngine;

public class UseDefaultSensitivityButton : MonoBehaviour
{
	public UISlider slider;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnClick()
	{
		// Moves the slider to its midpoint; nothing is saved until the set button is pressed.
		slider.sliderValue = 0.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
