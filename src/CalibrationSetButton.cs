/*
 * Stores the device's current tilt as the custom calibration, then resets the calibration player.
 */
using UnityEngine;

public class CalibrationSetButton : MonoBehaviour {

    public CalibrationScreenLogic logic;

    void OnClick()
    {
        Vector3 adjustedAccel = Input.acceleration;
        // Swaps the axes and negates them, so (0.2, 0.5, -0.8) becomes (0.5, -0.2, 0.8).
        adjustedAccel.x = -Input.acceleration.y;
        adjustedAccel.y = Input.acceleration.x;
        adjustedAccel *= -1;
        PlayerPrefs.SetFloat("customX", adjustedAccel.x);
        PlayerPrefs.SetFloat("customY", adjustedAccel.y);
        PlayerPrefs.SetFloat("customZ", adjustedAccel.z);
        logic.ResetPlayer();
    }
}
