/*
 * In Awake, checks the attached UICheckbox when the saved positionPreference equals autoSelectName
 * and unchecks it otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(UICheckbox))]
public class AssumePositionAutoSelect : MonoBehaviour {

    public string autoSelectName;

    void Awake()
    {
        // With no saved preference, only a box whose autoSelectName is regular gets checked.
        string position = PlayerPrefs.GetString("positionPreference", "regular");
        if (position == autoSelectName)
        {
            // The starting and current checked states are always given the same value.
            GetComponent<UICheckbox>().startsChecked = true;
            GetComponent<UICheckbox>().isChecked = true;
        }
        else
        {
            GetComponent<UICheckbox>().startsChecked = false;
            GetComponent<UICheckbox>().isChecked = false;
        }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
