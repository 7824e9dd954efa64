// Stand-in for the SunShafts camera image effect: it only draws, so it holds its settings.
using UnityEngine;

public class SunShafts : MonoBehaviour
{
	public Transform sunTransform;
	public float sunShaftIntensity = 1.15f;
}
