/*
 * Each frame, casts a ray from the beam along its rotated right axis to the nearest solid collider
 * within 100 units. It sets the beam's x scale so the beam's length matches that distance, and
 * scales it to zero on a miss.
 */
using UnityEngine;

public class LaserBeamStretcher : MonoBehaviour {

    float _originalBeamXSize = 0.0f;

	// Use this for initialization
	void Start () {
        _originalBeamXSize = gameObject.GetComponent<BoxCollider>().bounds.size.x;
	}
	
	// Update is called once per frame
	void Update () {
		/*Stretch beam to nearest wall, scale based on distance from wall*/
		
		UpdateLaserLength();
	}
	
	void UpdateLaserLength() {
        float distance = GetClosestCollider();
        // Example: an original width of 2 with a wall 10 units away gives a scale of 5.
        float scale = distance / _originalBeamXSize;
		
		if(distance < 0) {
			scale = 0;
		}
		
		Vector3 changedScale = new Vector3(scale, 1.0f, 1.0f);

        gameObject.transform.localScale = changedScale;
	}
	
	float GetClosestCollider() {
		Vector3 fwd = gameObject.transform.rotation * Vector3.right;
		RaycastHit hit;
		Vector3 pos = gameObject.transform.position;
        // The ray always starts on the z = 0 plane, whatever the beam's depth.
        pos.z = 0;

		int layerMask = 1 << LayerMask.NameToLayer("solidColliderCollisionLayer");
		
		if(Physics.Raycast(pos, fwd.normalized, out hit, 100.0f, layerMask)) {


            Vector3 max_x = hit.point;


            float max_distance = (max_x - pos).magnitude;

			return max_distance; 
		}
		else {
			return -1.0f;
		}
	}
}
