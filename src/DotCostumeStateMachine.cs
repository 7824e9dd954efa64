/*
 * Turns the player's last heading into an eight-way facing state, plus a 0..1 speed for others to
 * read. Each frame it either forces AtRest in the dead zone or, once the heading is long enough,
 * picks the 45-degree sector the heading points into. A change raises a flag that ChangedState
 * hands out once. RemoveCostume swaps the costume for a death effect and destroys it.
 */
using UnityEngine;

public class DotCostumeStateMachine : MonoBehaviour
{
	public GameObject deathAnimPrefab;
	public float minTransitionSpeed = 2.0f;
	public float maxSpeed = 12.0f;

	[HideInInspector] public float normalizedSpeed = 0.0f;
	[HideInInspector] public DotCostumeState currentState;

	private PlayerControl player;
	private bool changedStated;
	private bool isDead;

	void Start()
	{
		isDead = false;
		changedStated = false;
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}

	void Update()
	{
		Vector3 worldV = player.lastHeading;
		float speed = worldV.magnitude;
		speed = Mathf.Clamp(speed, 0.0f, maxSpeed);
		// Example: a heading of length 6 with maxSpeed 12 gives 0.5, and anything at or above 12
		// gives 1.
		normalizedSpeed = speed / maxSpeed;

		float angle = Mathf.Atan2(worldV.y, worldV.x) * Mathf.Rad2Deg;
		while( angle < 0 ) angle += 360.0f; // cool trick

		// force the idle state if we're in the dead zone near the beginning
		if( player.isInDeadZone )
		{
			if( currentState != DotCostumeState.AtRest )
			{
				currentState = DotCostumeState.AtRest;
				changedStated = true;
			}
		}
		// follow the user input once our finger moves some
		else if( speed >= minTransitionSpeed )
		{
			// Below minTransitionSpeed the state is left as it is, so a small heading keeps the
			// last facing.
			DotCostumeState newState = GetState( angle );
			if( newState != currentState )
			{
				changedStated = true;
				currentState = newState;
			}
		}
	}

	public void RemoveCostume()
	{
		isDead = true;
		GameObject deathGo = Instantiate( deathAnimPrefab ) as GameObject;
		// The death effect keeps its prefab's own z, so its depth stays, and takes x and y from
		// the costume.
		Vector3 v = deathGo.transform.position;
		float z = v.z;
		v = this.gameObject.transform.position;
		v.z = z;
		deathGo.transform.position = v;

		this.CleanUpCostume();
	}

	public void CleanUpCostume()
	{
		Destroy( this.gameObject );
	}

	public bool ChangedState()
	{
		// Read-and-clear: a change is reported to the first caller only, and later calls return
		// false until Update sees another change.
		bool ret = changedStated;
		changedStated = false;
		return ret;
	}

	private DotCostumeState GetState( float angle )
	{
		// dying
		if( isDead ) return DotCostumeState.Dying;


		// normal state choosing
		float halfSectionAngle = ( 360.0f / 32.0f ) * 2.0f;
		// halfSectionAngle is 22.5, so each of the eight sectors spans 45 degrees centred on a
		// multiple of 45, with East split across 0 and 360. Example: 100 lies in 67.5..112.5, so
		// North.
		if( Math2D.IsBetween( angle, 0.0f, halfSectionAngle ) ||
			Math2D.IsBetween( angle, 360.0f - halfSectionAngle, 360.0f ) )
			return DotCostumeState.East;
		else if( Math2D.IsBetween( angle, 45 - halfSectionAngle, 45 + halfSectionAngle ) )
			return DotCostumeState.NorthEast;
		else if( Math2D.IsBetween( angle, 90 - halfSectionAngle, 90 + halfSectionAngle ) )
			return DotCostumeState.North;
		else if( Math2D.IsBetween( angle, 135 - halfSectionAngle, 135 + halfSectionAngle ) )
			return DotCostumeState.NorthWest;
		else if( Math2D.IsBetween( angle, 180 - halfSectionAngle, 180 + halfSectionAngle ) )
			return DotCostumeState.West;
		else if( Math2D.IsBetween( angle, 225 - halfSectionAngle, 225 + halfSectionAngle ) )
			return DotCostumeState.SouthWest;
		else if( Math2D.IsBetween( angle, 270 - halfSectionAngle, 270 + halfSectionAngle ) )
			return DotCostumeState.South;
		else if( Math2D.IsBetween( angle, 315 - halfSectionAngle, 315 + halfSectionAngle ) )
			return DotCostumeState.SouthEast;

		return DotCostumeState.East;
	}
}
