/*
 * Moves a ball in a plane each frame along its controller's direction and spins whichever model is
 * showing to match. When the player touches it, it is re-aimed, toward the nearest spawned barrier
 * in a cone ahead if there is one, and it takes the player's speed. When it touches another ball
 * or a barrier, it reflects, and a barrier it hits is damaged and boosts it. EnablePlowMode starts
 * a timed mode, counted down in Update, in which barriers are killed instead of bouncing, with
 * music, animation and messages at its start, two seconds before its end and at its end.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

[RequireComponent(typeof(CapMovementController))]
[RequireComponent(typeof(SphereCollider))]
public class SoccerBall : MonoBehaviour {
    public float speed = 1.0f;
    public GameObject normalBallfbx;
    public GameObject superBallfbx;
    public float maxSpeed = 6.0f;
    public float friction = 0.98f;
    /// <summary>
    /// Counted down by Update; while it is above zero, OnTriggerEnter ignores every contact.
    /// </summary>
    public float timeTilCollisionActive = 0.25f;
    /// <summary>
    /// Added on top of maxSpeed by BoostSpeed; SlowDown wears it away by 0.001 per frame, so 1.1
    /// takes 1100 frames to reach zero.
    /// </summary>
    public float bounceBoost = 1.1f;

    /// <summary>
    /// Length of plow mode in TimeManager seconds; the outro starts when 2 remain, so with 5 it
    /// plays 3 seconds in.
    /// </summary>
    public float plowBonusTime = 5.0f;

    /// <summary>
    /// These two set the FindPotentialTarget search: barriers within this radius of the player and
    /// within half the spread on either side of the heading.
    /// </summary>
    public float autoAimTargetRadius = 3.0f;
    public float autoAimAngleSpread = 45.0f;
    
    private CapMovementController controller;
    private float rotCount;
    private bool hit;
    private float bounceSpeed;
    /// <summary>
    /// Above zero means plow mode; InPlowMode reads only this.
    /// </summary>
    private float plowTimeLeft;
    private PlayerControl playerController;
    
    void Start()
    {
        // Needs an object tagged Player that has a PlayerControl, or this throws; its playerSpeed
        // is copied into speed on each hit.
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        hit = false;
        controller = gameObject.GetComponent<CapMovementController>();
    }

    void OnDrawGizmos()
    {
        // Draws in the ball's local space: a sphere of the aim radius and two unit lines half the
        // spread either side of local +x, e.g. ±22.5° for a 45° spread.
        Gizmos.matrix = transform.localToWorldMatrix;
        Gizmos.DrawWireSphere(Vector3.zero, autoAimTargetRadius);
        float halfSpread = autoAimAngleSpread / 2;
        Vector3 right = new Vector3(1.0f, 0.0f, 0.0f);
        Quaternion positiveRot = Quaternion.AngleAxis(halfSpread, new Vector3(0, 0, 1));
        Quaternion negativeRot = Quaternion.AngleAxis(-halfSpread, new Vector3(0, 0, 1));
        Vector3 positiveDir = positiveRot * right;
        Vector3 negativeDir = negativeRot * right;
        Gizmos.DrawLine(Vector3.zero, positiveDir);
        Gizmos.DrawLine(Vector3.zero, negativeDir);
    }

	// Update is called once per frame
	void Update () {
	    timeTilCollisionActive -= TimeManager.deltaTime;
        // Kept so that each threshold below fires only on the frame it is crossed, not on every
        // later frame.
        float lastTimeLeft = plowTimeLeft;
	    plowTimeLeft -= TimeManager.deltaTime;
	    if (plowTimeLeft <= 2.0f && lastTimeLeft > 2.0f)
	    {
	        TransitionBack();
	    }
	    if (plowTimeLeft <= 0)
	    {
	        // EndPlowMode runs once, on the crossing frame; clamping to zero then keeps the timer
	        // from going further negative.
	        if (lastTimeLeft > 0f)
	        {
	            EndPlowMode();    
	        }
	        plowTimeLeft = 0;
	    }

	    float currentSpeed = GetSpeed();
        // A time scale of zero or less stops the spin.
        if (TimeManager.timeScale <= 0.0f)
            currentSpeed = 0f;
	    if (InPlowMode())
	    {
	        // The 1.5 factor applies only to the spin; DoMovementUpdate calls GetSpeed again and
	        // moves at the unscaled speed.
	        currentSpeed *= 1.5f;
	    }
	    Vector3 moveDir = controller.direction;
        moveDir.z = 0.0f;
	    Vector3 forward = new Vector3(0.0f, 0.0f, 1.0f);
        //Cross to find the perpendicular, which is our axis of rotation
	    Vector3 rotAxis = Vector3.Cross(moveDir, forward);
        // Speed divided by the collider's x half-extent is the angle passed to AngleAxis, e.g.
        // speed 6 on a half-extent of 0.5 gives 12 per frame, applied as a world-space Euler
        // rotation.
        float rotSpeed = currentSpeed / gameObject.collider.bounds.extents.x;
	    Quaternion quat = Quaternion.AngleAxis(rotSpeed, rotAxis);
	    Vector3 euler = quat.eulerAngles;

	    // Only the visible model is spun, and that is superBallfbx during plow mode.
	    GameObject fbxObj = normalBallfbx;
	    if (InPlowMode())
	        fbxObj = superBallfbx;

        fbxObj.transform.Rotate(euler, Space.World);

        // Moves first and then applies friction, so each frame moves at the speed from before that
        // frame's decay.
        DoMovementUpdate();
	    SlowDown();
	}

    void OnDisable()
    {
        // Resets the music layer if the ball is disabled during plow mode, because EndPlowMode
        // does not run in that case.
        if (InPlowMode())
        {
            Fabric.EventManager.Instance.SetParameter("music/all_themes", "SuperballVolume", 0f);
        }
    }

    public void CleanUp()
    {
        Destroy(gameObject);
    }

    void UpdateMaxSpeed(float val)
    {
        maxSpeed = val;
    }

    void OnTriggerEnter(Collider other)
    {
        if (timeTilCollisionActive > 0.0f)
            return;
		
        //Handle transferring velocity from player ship to soccer ball
        if (other.gameObject.CompareTag("Player"))
        {
            if (!hit)
            {
                hit = true;
            }
            Vector3 plrPos = other.gameObject.transform.position;
            Vector3 myPos = gameObject.transform.position;
            // The direction from the player through the ball is the default outgoing heading and
            // also the axis of the aim cone, which is searched from the player's position.
            Vector3 heading = myPos - plrPos;
            heading.Normalize();
            Vector3 actualDir = heading;
            GameObject target = FindPotentialTarget(plrPos, actualDir);
            // With a target, the ball heads straight at it; with none, it keeps the push-away
            // heading.
            if (target != null)
            {
                actualDir = target.transform.position - myPos;
            }
            controller.direction = actualDir.normalized;
            // GetSpeed still caps this at maxSpeed plus any bounce bonus.
            speed = playerController.playerSpeed;
            Messenger<GameObject>.Invoke("playerHitBrimstone", gameObject);
            EventManager.Instance.PostEvent("weapon/brimstone_hit_player", gameObject);
            Messenger<int>.Invoke(PinballScoreKeeper.SCORE_ADD_NO_POP, PinballScoreKeeper.hitBallWithArrowValue);
        }

        //Handle transferring velocity to bounce off of walls and barriers from the ball
        if (other.gameObject.CompareTag("soccerball") || other.gameObject.CompareTag("pinbarrier"))
        {
            bool bounce = true;
            // In plow mode barriers do not deflect the ball, which keeps its course through them;
            // other balls still do.
            if (other.gameObject.CompareTag("pinbarrier") && InPlowMode())
                bounce = false;
            if (bounce)
            {
                Vector3 plrPos = other.gameObject.transform.position;
                Vector3 myPos = gameObject.transform.position;
                Vector3 heading = myPos - plrPos;
                heading.Normalize();
                // Reflects about the normal from the other object's centre to this ball, e.g.
                // moving (1,0,0) into something directly to the right gives (-1,0,0).
                Vector3 refl = Vector3.Reflect(controller.direction, heading);
                controller.direction = refl;
            }
            EventManager.Instance.PostEvent("weapon/brimstone_hit_wall", gameObject);
            if (other.gameObject.CompareTag("pinbarrier"))
            {
                PinBarrier pb = other.gameObject.GetComponent<PinBarrier>();
                // A plow-mode hit kills the barrier outright and awards steamRollerBonusValue at
                // its position; otherwise the barrier takes OnHit(1) and the ball is boosted.
                if (InPlowMode())
                {
                    Messenger<int, Vector3>.Invoke(PinballScoreKeeper.SCORE_ADD, 
                        PinballScoreKeeper.steamRollerBonusValue, pb.gameObject.transform.position);
                    Messenger<PinBarrier>.Invoke("KilledBarrierViaSuperball", pb);
                    Messenger.Invoke(PinballScoreKeeper.MSG_KILLEDBADDIE);
                    pb.ShowNormalDeath();
                    pb.Kill();
                }
                else
                {
                    EventManager.Instance.PostEvent("common/pinball_hit", gameObject);
                    pb.OnHit(1);
                    BoostSpeed();
                }
            }
        }
    }

    public void BoostSpeed()
    {
        // Puts speed exactly at the GetSpeed cap, e.g. maxSpeed 6 and bounceBoost 1.1 give 7.1,
        // which then falls through friction and the decay of bounceSpeed.
        bounceSpeed = bounceBoost;
        speed = maxSpeed + bounceSpeed;
    }

    float GetSpeed()
    {
        // Caps the value returned but leaves the field as it is, e.g. speed 9 with maxSpeed 6 and
        // bounceSpeed 0 reads as 6, while the stored 9 keeps decaying.
        if (speed > maxSpeed + bounceSpeed)
        {
            return maxSpeed  + bounceSpeed;
        }
        return speed;
    }

    void SlowDown()
    {
        // Applied per frame, not scaled by time: with friction 0.98, a speed of 6 becomes 5.88 the
        // next frame.
        speed *= friction;
        bounceSpeed -= 0.001f;
        if (bounceSpeed < 0)
            bounceSpeed = 0f;
    }

    public void EnablePlowMode()
    {
        EventManager.Instance.SetParameter("music/all_themes", "SuperballVolume", 1f);
        EventManager.Instance.PostEvent("music/superball_theme", gameObject);
        animation.Play("superball_Intro");
        // Setting the timer is what turns plow mode on; calling this again restarts the full
        // duration.
        plowTimeLeft = plowBonusTime;
        Messenger.Invoke("SuperBallStarted");
        Messenger.Invoke(BaronVoiceSystem.MSG_SUPERBALL);
    }

    void EndPlowMode()
    {
        // Undoes the music change from EnablePlowMode; StarMonitor resets its stars on
        // SuperBallEnded.
        EventManager.Instance.SetParameter("music/all_themes", "SuperballVolume", 0f);
        Messenger.Invoke("SuperBallEnded");
    }

    void TransitionBack()
    {
        animation.Play("superball_Outro");
    }

    public bool InPlowMode()
    {
        return plowTimeLeft > 0;
    }

    void DoMovementUpdate()
    {
        Vector3 currentPos = gameObject.transform.position;
        float currentSpeed = GetSpeed();
        // Advances by direction times the capped speed times TimeManager's frame time.
        currentPos += controller.direction * currentSpeed*TimeManager.deltaTime;
        gameObject.transform.position = currentPos;
    }

    private GameObject FindPotentialTarget(Vector3 plrPos, Vector3 heading)
    {
        // Compares squared distances with the squared radius, so radius 3 accepts squared
        // distances up to 9.
        float radSquared = autoAimTargetRadius * autoAimTargetRadius;
        List<PinBarrier> inRange = PinBarrier.AllBarriers.FindAll((x) =>
        {
            // Only spawned barriers count; the cone test that follows uses half the spread on each
            // side of the heading.
            return x.SquareDistanceTo(plrPos) <= radSquared && x.IsSpawned;
        });
        List<PinBarrier> inCone = inRange.FindAll((x) => 
            {
                return x.InAngleRange(heading, plrPos, autoAimAngleSpread/2);
            });
        PinBarrier closest = null;
        float closestDist = float.MaxValue;
        // Strict less-than keeps the first of equally close barriers; an empty cone leaves closest
        // null, and null is returned.
        foreach (PinBarrier potential in inCone)
        {
            float sqrDist = potential.SquareDistanceTo(plrPos);
            if (sqrDist < closestDist)
            {
                closest = potential;
                closestDist = sqrDist;
            }
        }
        if (closest != null)
          return closest.gameObject;
        return null;
    }

    public static void CleanUpAllSoccerBalls()
    {
        // Every object tagged soccerball must carry a SoccerBall, or the call throws.
        GameObject[] balls = GameObject.FindGameObjectsWithTag("soccerball");
        foreach (GameObject g in balls)
        {
            g.GetComponent<SoccerBall>().CleanUp();
        }
    }
}
