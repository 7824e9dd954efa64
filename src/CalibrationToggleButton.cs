/*
 * Each click moves the tilt sensitivity on through Slow, Normal and Hyper, and the button label
 * shows the name of the current setting.
 */
using UnityEngine;
using System.Collections.Generic;

public class CalibrationToggleButton : MonoBehaviour {

    public UILabel buttonLabel;
    private List<SensitivityEntry> _entries;

    void Start()
    {
        _entries = new List<SensitivityEntry>();
        _entries.Add(SensitivityEntry.Slow);
        _entries.Add(SensitivityEntry.Normal);
        _entries.Add(SensitivityEntry.Hyper);

        buttonLabel.text = GetButtonName();
    }

	// Update is called once per frame
	void Update () {
	}

    void OnClick()
    {
        SensitivityEntry currentEntry = TiltSensitivitySetting.GetTiltIndexSetting();
        // If the stored setting is not in the list, FindIndex returns -1, and the increment then
        // selects Slow.
        int index = _entries.FindIndex((SensitivityEntry x) => { return x == currentEntry; });
        index++;
        // Wraps from Hyper back to Slow.
        if (index >= _entries.Count)
        {
            index = 0;
        }
        TiltSensitivitySetting.SetTiltSetting(_entries[index]);
        buttonLabel.text = GetButtonName();
    }

    /// <summary>
    /// Reads the stored setting rather than the list, so the label matches what was saved.
    /// </summary>
    string GetButtonName()
    {
        SensitivityEntry setting = TiltSensitivitySetting.GetTiltIndexSetting();
        return setting.ToString();
    }
}
