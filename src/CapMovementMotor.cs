using UnityEngine;

/**
 * Cap Movement Motor. Moves a cap at a fixed speed in a straight direction
 */
[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Basic Movement (Cap Movement Motor)")]
[RequireComponent(typeof(CapMovementController))]
public class CapMovementMotor : MonoBehaviour 
{
	public float speed = 1.0f;
	
	
	// Other components
	CapMovementController _controller = null;
	
	void Start() {
		_controller = gameObject.GetComponent<CapMovementController>();
	}
	
    // Update is called once per frame
    void Update() 
	{
		Vector3 pos = gameObject.transform.position;
		// Direction is read from the controller every frame. At speed 2 and a 0.016 s step, the
		// cap moves 0.032 units.
		pos += _controller.direction * speed * TimeManager.deltaTime;
		gameObject.transform.position = pos;
	}
}
