using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Waves/Wave Gate")]
public class WaveGate : MonoBehaviour {

	/// <summary>
	/// Only stored here; this object does not read it.
	/// </summary>
	public int minimumDifficultyToAppear = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
