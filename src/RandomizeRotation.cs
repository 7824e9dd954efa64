using UnityEngine;

public class RandomizeRotation : MonoBehaviour {
	
	public bool randomX, randomY, randomZ;
	
	/// <summary>
	/// Randomizes the chosen axes in 0 to 360 degrees each time it is enabled and keeps the others.
	/// </summary>
	void OnEnable() {
		Vector3 angles = transform.localRotation.eulerAngles;
		
		if(randomX) {
			angles.x = Random.Range(0f, 360f);
		}
		if(randomY) {
			angles.y = Random.Range(0f, 360f);
		}
		if(randomZ) {
			angles.z = Random.Range(0f, 360f);
		}
		
		transform.localRotation = Quaternion.Euler(angles);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
