/*
 * Turns a pick-up away when its trigger overlaps an object whose root is tagged pickUp. It
 * reflects the root's movement direction about the unit line between the two centres.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class PickUpBouncer : MonoBehaviour {
	
	private GameObject _root;
	private CapMovementController _controller;
	
	// Use this for initialization
	void Start () {
		_root = this.transform.root.gameObject;
		_controller = _root.GetComponent<CapMovementController>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		OnHitObj(other);
	}
	
	private void OnHitObj( Collider other )
	{
		GameObject otherRoot = other.gameObject.transform.root.gameObject;
		if (otherRoot.CompareTag("pickUp"))
		{
			Deflect(otherRoot);
		}
	}
	
	private void Deflect( GameObject otherRoot )
	{
		Vector3 pos = _root.transform.position;
		Vector3 otherPos = otherRoot.transform.position;
		CapMovementController otherController = otherRoot.GetComponent<CapMovementController>();
		
		
		Vector3 heading = _controller.direction;
		Vector3 distance = pos - otherPos;
		distance.Normalize();
		// bounce the pick up
		Vector3 result = Vector3.Reflect(heading, distance);
			
		// Only this pick-up's direction changes here; the other object's heading is left as it
		// was.
		_controller.direction = result;
	}
}
