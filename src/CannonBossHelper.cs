using UnityEngine;

public class CannonBossHelper : MonoBehaviour {

	public float rotationSpeed;
	private float angle;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Angle is in degrees per TimeManager second. A rotationSpeed of 90 makes one full turn
		// every 4 s.
		angle += rotationSpeed * TimeManager.deltaTime;
		gameObject.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
