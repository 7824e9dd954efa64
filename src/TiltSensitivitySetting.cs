/*
 * Static store for tilt sensitivity: a float in PlayerPrefs, plus the named SensitivityEntry that
 * set it. LoadSetting must run before the getters return saved values, and until then they return
 * the type defaults.
 */
using UnityEngine;

public class TiltSensitivitySetting {

    //hidden constants to adjust the scale of the input a bit
    public static float xAdjust = 1.0f;
    public static float yAdjust = 0.5f;

    private static float _tiltSetting;

    private static SensitivityEntry _tiltIndex;

    private static string _tiltSettingKey = "SETTING_TILT";
    private static string _tiltEntryKey = "TILT_INDEX";

    public static void LoadSetting()
    {
        _tiltSetting = PlayerPrefs.GetFloat(_tiltSettingKey, 0.5f);
        // The entry is stored by name and parsed back. A stored string that is not a
        // SensitivityEntry name makes Enum.Parse throw.
        _tiltIndex = (SensitivityEntry)System.Enum.Parse(typeof(SensitivityEntry), PlayerPrefs.GetString(_tiltEntryKey, SensitivityEntry.Normal.ToString()));		
    }

    public static float GetTiltSetting()
    {
        return _tiltSetting;
    }

    public static SensitivityEntry GetTiltIndexSetting()
    {
        return _tiltIndex;
    }


    public static void SetTiltSetting(float val)
    {
        PlayerPrefs.SetFloat(_tiltSettingKey, val);
        _tiltSetting = val;
    }

    public static void SetTiltSetting(SensitivityEntry entry)
    {
        // Maps Slow, Normal and Hyper to 0, 0.5 and 1. Any other entry keeps the previous float
        // but is still saved as the index.
        switch (entry)
        {
            case SensitivityEntry.Slow:
                SetTiltSetting(0.0f);
                break;
            case SensitivityEntry.Normal:
                SetTiltSetting(0.5f);
                break;
            case SensitivityEntry.Hyper:
                SetTiltSetting(1.0f);
                break;
        }

        PlayerPrefs.SetString(_tiltEntryKey, entry.ToString());
        _tiltIndex = entry;
    }
}
