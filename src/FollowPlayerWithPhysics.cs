/*
 * Pushes this Rigidbody toward the object tagged Player each frame with a force scaled by
 * TimeManager.deltaTime. With freezePhysicsOnDisable set, OnDisable saves gravity, the kinematic
 * flag and both velocities into a FreezePhysicsState and makes the body kinematic, and the next
 * OnEnable restores them and clears the saved state.
 */
using UnityEngine;

[AddComponentMenu("Nimbus/Tilt to Live 2/Boss/Follow Player (Physics Driven)")]
[RequireComponent(typeof(Rigidbody))]
public class FollowPlayerWithPhysics : MonoBehaviour
{
    public bool freezePhysicsOnDisable = false;
    public float followForce = 10.0f;
    public ForceMode forceModeToUse = ForceMode.VelocityChange;

    private GameObject player;

    /// <summary>
    /// Holds the saved state from OnDisable until the next OnEnable. Null means there is nothing to
    /// restore, which is also true on the first enable.
    /// </summary>
    private FreezePhysicsState _disabledState = null;

	// Use this for initialization
	void Start ()
    {
        _disabledState = null;
        player = GameObject.FindGameObjectWithTag("Player");
	}

    void OnEnable()
    {
        if (freezePhysicsOnDisable && _disabledState != null)
        {
            FreezePhysicsState state = _disabledState;

            gameObject.rigidbody.useGravity = state.usedGravity;
            gameObject.rigidbody.isKinematic = state.usedKinematics;

            // Velocities are written back only when the restored body is not kinematic.
            if (!gameObject.rigidbody.isKinematic)
            {
                gameObject.rigidbody.velocity = state.velocity;
                gameObject.rigidbody.angularVelocity = state.angularVelocity;
            }

            _disabledState = null;
        }
    }

    void OnDisable()
    {
        if (freezePhysicsOnDisable)
        {
            _disabledState = new FreezePhysicsState();
            _disabledState.usedGravity = gameObject.rigidbody.useGravity;
            _disabledState.usedKinematics = gameObject.rigidbody.isKinematic;
            _disabledState.angularVelocity = gameObject.rigidbody.angularVelocity;
            _disabledState.velocity = gameObject.rigidbody.velocity;

            gameObject.rigidbody.useGravity = false;
            // With gravity off and kinematic on, the body holds still while this component is
            // disabled.
            gameObject.rigidbody.isKinematic = true;
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if(player == null)
        {
            return;
        }

        Vector3 pos = gameObject.transform.position;
        Vector3 vel = player.transform.position - pos;
        vel = vel.normalized;
        gameObject.rigidbody.AddForce(vel * followForce * TimeManager.deltaTime, forceModeToUse);
	}
}
