using UnityEngine;

public class FollowMouse : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 mousePos = Input.mousePosition;
		// With a perspective camera, the mouse's zero z gives the point at the camera's near
		// plane.
		mousePos = Camera.main.ScreenToWorldPoint(mousePos);
		// Flattened onto the play plane.
		mousePos.z = 0;
		
		this.gameObject.transform.position = mousePos;
	}
}
