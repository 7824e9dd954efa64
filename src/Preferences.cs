/*
 * Stores two on/off options in PlayerPrefs as integers, one for classic and one for code red
 * old-school mode. The getters treat any nonzero value as on and a key that was never set as off.
 */
using UnityEngine;

public class Preferences{

    static string classic_oldschool_key = "CLOLD";
    static string codered_oldschool_key = "CROLD";

    public static bool IsClassicOldSchool()
    {
        return PlayerPrefs.GetInt(classic_oldschool_key, 0) != 0;
    }

    public static bool IsCodeRedOldSchool()
    {
        return PlayerPrefs.GetInt(codered_oldschool_key, 0) != 0;
    }

    /// <summary>
    /// Writes 1 for on and 0 for off. PlayerPrefs.Save is not called here.
    /// </summary>
    public static void SetClassicOldSchool(bool on)
    {
        int val = 0;
        if (on)
        {
            val = 1;
        }
        else
        {
            val = 0;
        }

        PlayerPrefs.SetInt(classic_oldschool_key, val);
    }

    public static void SetCodeRedOldSchool(bool on)
    {
        int val = 0;
        if (on)
        {
            val = 1;
        }
        else
        {
            val = 0;
        }

        PlayerPrefs.SetInt(codered_oldschool_key, val);
    }

}
