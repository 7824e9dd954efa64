using UnityEngine;

//creates a visual box around location that this object is attached to
public class SpawnMarkerUtil : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void OnDrawGizmos() {
		// Drawn in the editor only, as a 0.2-unit cube at this position.
		Gizmos.color = Color.white;
		Gizmos.DrawCube(gameObject.transform.position, new Vector3(0.2f, 0.2f, 0.2f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
