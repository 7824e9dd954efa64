/*
 * Restores the starting world position every LateUpdate, undoing any movement made earlier in that
 * frame.
 */
using UnityEngine;


public class FreezePosition : MonoBehaviour
{
	Transform _trans;
	Vector3 _origin;
	
	void Start() {
		_origin = gameObject.transform.position;
		_trans = gameObject.transform;
	}

	void LateUpdate() {
		_trans.position = _origin;
	}
}
