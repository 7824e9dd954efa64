using UnityEngine;

[AddComponentMenu("Nimbus/Tilt to Live 2/Boss/Ignore Collisions With Player")]
[RequireComponent(typeof(Collider))]
public class IgnoreCollisionsWithPlayer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        // Runs once at Start, so a Player spawned later is not ignored.
        if (player != null)
        {
            Physics.IgnoreCollision(gameObject.collider, player.collider);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
