/*
 * While the beam exists on devices that are not low-shader, the camera's SunShafts effect is aimed
 * at the beam at intensity 1.5. Disabling the beam switches the effect off.
 */
using UnityEngine;

public class PlanetCrackerBeam : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        if (!DeviceInfo.IsLowShaderGraphics)
        {
            Camera.main.GetComponent<SunShafts>().sunTransform = gameObject.transform;
            Camera.main.GetComponent<SunShafts>().enabled = true;
            Camera.main.GetComponent<SunShafts>().sunShaftIntensity = 1.5f;
        }
    }

    void OnDisable()
    {
        if (!DeviceInfo.IsLowShaderGraphics)
        {
            Camera.main.GetComponent<SunShafts>().enabled = false;
        }
    }



}
