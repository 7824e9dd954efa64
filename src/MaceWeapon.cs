/*
 * Runs one mace weapon that starts on the player and whose anchor follows the player's tail mount
 * while lifeSpan counts down. Half a second before the end, a shrinking shock effect appears on
 * the mount. When lifeSpan runs out, the anchor is handed to physics, weaponFinished is broadcast,
 * the ball is armed to embed and pushed along its current velocity. After a further timeTilDestroy
 * seconds, CleanUp destroys the detached children and the weapon.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

/// <summary>
/// Plain holder for a rigidbody's gravity and kinematic flags, its linear and angular velocity, and
/// a trail time.
/// </summary>
public class FreezePhysicsState {
    public bool usedGravity;
    public bool usedKinematics;
    public Vector3 angularVelocity;
    public Vector3 velocity;
    public float trailTime;
}

public class MaceWeapon : MonoBehaviour {

    public GameObject maceBall;
    public GameObject anchor;
    public GameObject shockPrefab;
    public float throwForce = 100;
    public float timeTilDestroy = 5.0f;

    public List<SphereCollider> chainColliders;
    public float lifeSpan;
    
    GameObject target;
    List<GameObject> children;
    private PlayerControl playercontrol;

    /// <summary>
    /// Set once at release, so the release steps run only on the first frame after lifeSpan goes
    /// below zero.
    /// </summary>
    bool detachedFromPlayer;
    MaceEmbed _maceEmbedder;

	// Use this for initialization
	void Start () {
	
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        playercontrol = player.GetComponent<PlayerControl>();

        Vector3 playerPosition = player.transform.position;

        gameObject.transform.position = playerPosition;
        anchor.transform.position = playerPosition;
        maceBall.transform.position = playerPosition;

        PlayerMountData playerMounts = player.GetComponent<PlayerMountData>();
        _maceEmbedder = gameObject.GetComponentInChildren<MaceEmbed>();

        target = playerMounts.tailMount;

        // Children are recorded before DetachChildren, because afterwards they are scene roots and
        // Destroy(gameObject) would not remove them.
        children = new List<GameObject>();
        for (int i = 0; i < gameObject.transform.childCount; i++) {
            children.Add(gameObject.transform.GetChild(i).gameObject);
        }
        gameObject.transform.DetachChildren();

	}
	
	// Update is called once per frame
	void Update () {
	    // The previous value lets the code catch the single frame that crosses 0.5. For example,
	    // lifeSpan 0.52 with deltaTime 0.03 gives 0.49, so the shock spawns once.
	    float lastLife = lifeSpan;
        lifeSpan -= TimeManager.deltaTime;

        if (lifeSpan < 0) {
            if (!detachedFromPlayer) {
                anchor.rigidbody.isKinematic = false;
                anchor.rigidbody.useGravity = true;
                Messenger<GameObject>.Invoke("weaponFinished", gameObject);
                detachedFromPlayer = true;
                _maceEmbedder.TriggerEmbed();
                // The push follows the ball's current direction and is scaled by deltaTime. A ball
                // at rest has a zero normalized velocity and gets no push.
                maceBall.rigidbody.AddForce(maceBall.rigidbody.velocity.normalized * throwForce * TimeManager.deltaTime);
                EventManager.Instance.PostEvent("weapon/laser_mace_release", EventAction.PlaySound, gameObject);
            }
            timeTilDestroy -= TimeManager.deltaTime;
            if (timeTilDestroy < 0)
                CleanUp();
        }
        else if (lifeSpan > 0) {
            if (lifeSpan < 0.5f && lastLife >= 0.5f)
            {
                // The shock is spawned only at normal time scale and while the player is alive.
                if (TimeManager.timeScale >= 1.0f && playercontrol.IsAlive())
                {
                    GameObject shockObj = Instantiate(shockPrefab, target.transform.position, Quaternion.identity) as GameObject;
                    MaceShock shockScript = shockObj.GetComponent<MaceShock>();
                    // The shock shrinks over the remaining life, so it finishes as the mace
                    // releases.
                    shockScript.shockTime = lifeSpan;
                    shockObj.transform.parent = target.transform;
                    shockObj.transform.localPosition = Vector3.zero;
                }
            }
            // The anchor is snapped to the mount every frame until release. When lifeSpan is
            // exactly zero, neither branch runs that frame.
            anchor.transform.position = target.transform.position;
        }


	}

    public void CleanUp()
    {
        foreach (GameObject obj in children) {
            Destroy(obj);
        }

        children.Clear();

        Destroy(gameObject);
    }

    /// <summary>
    /// Finds every object tagged "mace" and assumes each one carries a MaceWeapon.
    /// </summary>
    public static void CleanUpAllMaces()
    {
        GameObject[] maces = GameObject.FindGameObjectsWithTag("mace");
        foreach (GameObject obj in maces) {
            MaceWeapon mace = obj.GetComponent<MaceWeapon>();
            mace.CleanUp();
        }
    }
}
