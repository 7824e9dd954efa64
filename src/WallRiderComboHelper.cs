/*
 * Turns trigger enter and exit events from objects tagged Player into StartWallRide and
 * EndWallRide messages carrying this object and the player object.
 */
using UnityEngine;

public class WallRiderComboHelper : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Unity calls these only when one of the two colliders is a trigger.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		OnStartWallRider(other);
	}
	
	private void OnTriggerExit(Collider other)
	{
		OnEndWallRider(other);
	}
	
	
	private void OnStartWallRider(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Messenger<GameObject,GameObject>.Invoke("StartWallRide", gameObject, other.gameObject);
		}
	}

	private void OnEndWallRider(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Messenger<GameObject,GameObject>.Invoke("EndWallRide", gameObject, other.gameObject);
		}
	}
}
