/*
 * Each frame, pushes two floats from the player's last heading into the Animator: "speed", its
 * length clamped to 0..maxSpeed, and "angle", its direction in degrees moved from Atan2's
 * -180..180 into 0..360.
 */
using UnityEngine;

[RequireComponent( typeof(Animator) )]
public class DotCostumeStateDriver : MonoBehaviour
{
	public Animator stateMachine;
	public float maxSpeed = 20.0f;

	private PlayerControl player;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}

	void Update()
	{
		Vector3 worldV = player.lastHeading;
		float normalizedSpeed = worldV.magnitude;
		normalizedSpeed = Mathf.Clamp(normalizedSpeed, 0.0f, maxSpeed);

		float angle = Mathf.Atan2(worldV.y, worldV.x) * Mathf.Rad2Deg;
		while( angle < 0 ) angle += 360.0f; // cool trick

		stateMachine.SetFloat( "speed", normalizedSpeed );
		stateMachine.SetFloat( "angle", angle ); 
	}
}
