using UnityEngine;

public class StickyDotHelper : MonoBehaviour {

	[HideInInspector]
	public StickyShield shield;

	/// <summary>
	/// Cleared on disable; the owner must set shield again before any trigger, or OnTriggerEnter
	/// throws.
	/// </summary>
	void OnDisable() {
		shield = null;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		shield.OnNewDotGrab(other, true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
