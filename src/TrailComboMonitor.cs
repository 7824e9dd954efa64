/*
 * Swaps the object's default trail for a combo-colored trail while a combo is active, choosing the
 * color from the combo multiplier, and restores the default trail when the combo ends.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class TrailComboMonitor : MonoBehaviour
{
	public GameObject[] comboColors;
	
	private TrailRenderer _trail;
	
	void Start ()
	{
		_trail = GetComponent<TrailRenderer>();
	}
	
	void OnEnable()
	{
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnLinkAdded);
		Messenger.AddListener("comboEnded", OnComboEnd);
	}
	
	void OnDisable()
	{
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnLinkAdded);
		Messenger.RemoveListener("comboEnded", OnComboEnd);
	}
	
	private void OnLinkAdded(ComboChainLink link)
	{
		_trail.enabled = false;
		DisableComboAllTrails();
		// Multiplier 2 maps to the first color and 3 to the second; values past the array reuse
		// the last color, and values below 2 show none.
		int ind = ComboMonitor.Instance.MultiplierValue - 2;
		
		if (ind >= 0 && ind < comboColors.Length)
		{
			comboColors[ind].SetActive(true);
		}
		else if (ind >= comboColors.Length) // maxed out combo
		{
			comboColors[comboColors.Length - 1].SetActive(true);
		}
	}
	
	private void OnComboEnd()
	{
		_trail.enabled = true;
		DisableComboAllTrails();
	}
	
	private void DisableComboAllTrails()
	{
		foreach (GameObject go in comboColors)
		{
			go.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
