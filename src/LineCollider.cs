using UnityEngine;

public class LineCollider : MonoBehaviour {
	public GameObject point1;
	public GameObject point2;

	public bool drawRadiusTester = false;//draws a (possibly debug model) to see if the collision points line up with the world
	
	public float radius = 1f;
	
	public Vector3 Point1 {
		get {
			return point1.transform.position;
		}
	}
	
	public Vector3 Point2 {
		get {
			return point2.transform.position;
		}
	}
	
	
	void OnDrawGizmos () {
		if (drawRadiusTester) {
			// With neither point assigned, the gizmo is drawn at the world origin.
			Vector3 testPoint = Vector3.zero;
			if (point1) {
				testPoint = Point1;
			} else if (point2) {
				testPoint = Point2;
			}

			// The box is six times taller than it is wide, to compare against the radius.
			Gizmos.DrawCube(testPoint, new Vector3(radius, radius*6, radius));
		}
	}
	
	// Use this for initialization
	private void Start () {
		// Without an assigned first point, the line starts at the object tagged Player.
		if (point1 == null) {
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			point1 = player;
		}
	}
	
	// Update is called once per frame
	private void Update () {

		// Both points must be set by now, or the position read fails.
		Debug.DrawLine(Point1, Point2);
	}
}
