/*
 * Restores the starting world rotation every LateUpdate, undoing any turning made earlier in that
 * frame.
 */
using UnityEngine;


public class FreezeRotation : MonoBehaviour
{
	Transform _trans;
	Quaternion _origin;
	
	void Start() {
		_origin = gameObject.transform.rotation;
		_trans = gameObject.transform;
	}
	
	void LateUpdate() {
		_trans.rotation = _origin;
	}
}
