/*
 * OnActivate(true) pops buzzSaw up from near-zero scale and shows onLabel; false shrinks it away
 * and hides onLabel, using tweens that ignore the time scale.
 */
using UnityEngine;
using ExtensionMethods;

public class HightlightObjectToggle : MonoBehaviour
{
	public GameObject buzzSaw;
	
	public GameObject offLabel;
	public GameObject onLabel;
	
	bool _on = false;
	
	void OnActivate(bool toggled)
	{
		if (toggled)
		{
			Appear();
		}
		else
		{
			Disappear();
		}
	}
	
	void Appear()
	{
		buzzSaw.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		Go.to(buzzSaw.transform, 0.25f, new GoTweenConfig().scale(1.0f).setEaseType(GoEaseType.BackOut).setDelay(0.15f).
			  setUpdateType( GoUpdateType.TimeScaleIndependentUpdate));
		_on = true;
		onLabel.SetActive(true);
	}
	
	void Disappear()
	{
		// Skipped unless the object is shown, so a false toggle never shrinks an object that never
		// appeared.
		if (!_on)
		{
			return;
		}
		
		buzzSaw.transform.localScale = Vector3.one;
		Go.to(buzzSaw.transform, 0.25f, new GoTweenConfig().scale(0.01f).setEaseType(GoEaseType.BackIn).setDelay(0.05f).
			  setUpdateType( GoUpdateType.TimeScaleIndependentUpdate));
		_on = false;
		onLabel.SetActive(false);
	}
}
