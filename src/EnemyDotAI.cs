/*
 * Drives a pooled enemy dot. After an inactive appearance period it homes on the tagged player,
 * gains speed while within aggro range, and reflects off the world boundary. CreateEnemyDot and
 * CreateEnemyDotWithPhysics take dots from the pool and reset them through ChangeToState and
 * SafeStart, and ReleaseEnemyDot returns them. While any shield is active, dots move at
 * confusedSpeed and turn at a fixed random rate instead of homing. Named custom states are
 * EnemyBehavior components looked up by type name. SafeStart scales speed, aggro radius and turn
 * speed by the current difficulty level.
 */
using UnityEngine;

public class EnemyDotAI : MonoBehaviour {
    public bool alignWithHeading;
    /// <summary>
    /// These bound the per-dot turn rate, in degrees per second, used while a shield is active.
    /// Start picks a value between them and gives it a random sign.
    /// </summary>
    public float minconfusedTurnFactor = 1.0f;
    public float maxConfusedTurnFactor = 200.0f;
    public float confusedSpeed = 0.4f;
    [HideInInspector]
    public float deathZOffset;
    [HideInInspector]
    public bool disableBounceMovement;
    public bool skipCollisionResolution;
    [HideInInspector]
    public WorldBoundary boundary;
    [HideInInspector]
    public CollisionResolver collisionManager;
    [HideInInspector]
    public Vector3 deathDirection;
    /// <summary>
    /// Counts down each frame from timeTilActive. Once it goes negative, an Inactive dot leaves
    /// that state.
    /// </summary>
    private float timeLeftTilActive;
    /// <summary>
    /// Extra speed gained while the player is inside aggro range. Each frame it is multiplied by a
    /// factor from TimeManager.
    /// </summary>
    private float speedBonus;
    private GameObject target;
    private PlayerControl playerInfo;
    /// <summary>
    /// Speed after difficulty scaling. While aligning with heading, it also stretches the first
    /// child along x.
    /// </summary>
    public float currentSpeed;
    private float currentAggroRadius;
    private float currentTurnSpeed;
    /// <summary>
    /// Created once and reused for every pool cycle, because it is kept after it completes.
    /// </summary>
    private GoTween _appearanceTween;
    private float _confusedTurnFactor;
    private Transform _dotTransform;
    private Transform _targetTransform;
    /// <summary>
    /// Reused scratch vectors for the steering maths.
    /// </summary>
    private Vector2 _tempVec;
    private Vector3 _scratchSteerVec;

    public Vector3 direction = Vector3.right;
    public float speed = 3.0f;
    public float enemyRadius = 1.0f;
    public float aggroRadius = 3.0f;
    public float turnSpeed = 0.3f;

    /// <summary>
    /// SetDifficulty scales these per difficulty level. speedIncreaseFromBounce is also the
    /// per-second speed gain while inside aggro range.
    /// </summary>
    public float aggroIncreaseFromBounce = 0.1f;
    public float speedIncreaseFromBounce = 0.1f;
    public float turnSpeedIncreaseFromBounce = 0.01f;
    /// <summary>
    /// Passed with the frame's displacement to PlayerControl.InTiltDeadZone. The rotation and
    /// stretch only update when that check returns false.
    /// </summary>
    public float tiltDeadZone = 0.2f;

    public int health = 1;
    public float timeTilActive = 2.0f;

    [HideInInspector]
    public string deathPrefabName = "DotDeath";
    
    [HideInInspector]
    public string targetStateAfterBounceAppear = string.Empty;

    public EnemyState state = EnemyState.DefaultState;
    /// <summary>
    /// The last name passed to ChangeToState, used to ignore repeats. "Inactive" and empty are
    /// special names.
    /// </summary>
    private string currentStateName = string.Empty;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(gameObject.transform.position, enemyRadius);

        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(gameObject.transform.position, aggroRadius);
    }

    void Awake()
    {
        _dotTransform = gameObject.transform;
    }
    
    void Start()
    {
        health = 1;
        // Picks a random magnitude, then flips a coin. The integer Range(0, 2) returns 0 or 1, so
        // half of all dots turn the other way.
        _confusedTurnFactor = UnityEngine.Random.Range(minconfusedTurnFactor, maxConfusedTurnFactor);
        
        if(UnityEngine.Random.Range(0, 2) == 1)
        {
            _confusedTurnFactor *= -1;
        }
        
        // Only a dot still in DefaultState is sent Inactive. A dot already switched to another
        // state keeps it.
        if (state == EnemyState.DefaultState)
        {
            timeLeftTilActive = timeTilActive;
            ChangeToState("Inactive");
        }
        
        target = GameObject.FindGameObjectWithTag("Player");
        _targetTransform = target.transform;
        playerInfo = target.GetComponent<PlayerControl>();
        boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
        
        // The first heading points at the player. If the dot and player overlap, the zero vector
        // is replaced by +x.
        direction = (_targetTransform.position - _dotTransform.position).normalized;
        if (direction.sqrMagnitude <= float.Epsilon)
            direction = Vector3.right;

        if (gameObject.collider.enabled)
        {
            Physics.IgnoreCollision(gameObject.collider, playerInfo.gameObject.collider);
        }
    }

    void OnEnable()
    {
    }

    private void SetupBounceAnim()
    {
        // Builds a tween that scales the dot to one over timeTilActive with an elastic ease. It is
        // kept after completion so BounceAppear can rewind and replay it.
        if (_appearanceTween == null)
        {
            ScaleTweenProperty scaleProp = new ScaleTweenProperty( Vector3.one, false );
            GoTweenConfig config = new GoTweenConfig();
            config.addTweenProperty(scaleProp);
            scaleProp.setEaseType( GoEaseType.ElasticOut );
            _appearanceTween = new GoTween( _dotTransform, timeTilActive, config );
            _appearanceTween.autoRemoveOnComplete = false;
        }
    }

    private void SafeStart()
    {
        // Every per-use field is reset because pooled objects keep their values from the last use.
        // SetDifficulty later overwrites these three current values.
        currentSpeed = speed;
        currentTurnSpeed = turnSpeed;
        currentAggroRadius = aggroRadius;

        if (_appearanceTween == null)
        {
            SetupBounceAnim();         
        }
        
        // Registers the tween with Go on each spawn. ReleaseEnemyDot removes it again.
        Go.addTween( _appearanceTween );
        
        targetStateAfterBounceAppear = string.Empty;
        deathPrefabName = "DotDeath";
        deathZOffset = 0.0f;
        health = 1;
        skipCollisionResolution = false;

        // The Create methods call ChangeToState(string.Empty) first, so pooled dots reach this
        // branch and restart their inactive timer.
        if (state == EnemyState.DefaultState)
        {
            timeLeftTilActive = timeTilActive;
            ChangeToState("Inactive");
        }

        _dotTransform.localScale = Vector3.one;

        if (collisionManager == null)
        {
            collisionManager = CollisionResolver.Instance;
        }
        collisionManager.AddEnemy(this);

        // target stays null until Start has run, so on a first spawn before Start this block is
        // skipped and Start does the same work.
        if (target != null)
        {
            if (gameObject.collider.enabled && playerInfo.gameObject.collider.enabled)
            {
                Physics.IgnoreCollision(gameObject.collider, playerInfo.gameObject.collider);
            }
            
            direction = (_targetTransform.position - _dotTransform.position).normalized;
            if (direction.sqrMagnitude <= float.Epsilon)
                direction = Vector3.right;
        }

        if (gameObject.rigidbody != null)
        {
            if (gameObject.rigidbody.isKinematic == false)
            {
                gameObject.rigidbody.velocity = Vector3.zero;
                gameObject.rigidbody.angularVelocity = Vector3.zero;
            }
            // Non-kinematic bodies have their motion zeroed first. Then every body is made
            // kinematic, so movement comes from the transform writes in Update.
            gameObject.rigidbody.isKinematic = true;
        }

        SetDifficulty();
    }

    public void BounceAppear()
    {
        // Needs the tween built by SafeStart or SetupBounceAnim. The tween grows the dot from zero
        // back to full scale.
        _dotTransform.localScale = Vector3.zero;
        _appearanceTween.rewind();
        _appearanceTween.play();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer counts down in every state, but it only matters while the dot is Inactive.
        timeLeftTilActive -= TimeManager.deltaTime;
        
        // When the timer expires, the queued state is entered. Without a queued state, only the
        // state field changes, and currentStateName stays "Inactive".
        if (timeLeftTilActive < 0.0f && state == EnemyState.Inactive)
        {
            if (targetStateAfterBounceAppear != string.Empty)
            {
                ChangeToState(targetStateAfterBounceAppear);
            }
            else
            {
                state = EnemyState.DefaultState;
            }
        }

        // Inactive dots skip movement, bouncing, the bonus decay and GetConfused.
        if (state == EnemyState.Inactive)
        {
            return;
        }

        if (state == EnemyState.DefaultState)
        {
            Vector3 old = _dotTransform.position;

            // While a shield is active, the dot moves at a fixed confusedSpeed with no speed
            // bonus.
            if (AtomicShield.SHIELD_COUNT > 0)
            {
                _dotTransform.position = _dotTransform.position + (direction * confusedSpeed * TimeManager.deltaTime);
            }
            else
            {
                _dotTransform.position = _dotTransform.position + (direction * (currentSpeed + speedBonus) * TimeManager.deltaTime);
            }

            if (alignWithHeading)
            {
                Vector3 newPos = _dotTransform.position;
                Vector3 dir = newPos - old;

                if (!PlayerControl.InTiltDeadZone(dir, tiltDeadZone))
                {
                    // Mathf.Rad2Deg converts Atan2 radians to degrees. Rotation is about Z in the XY
                    // plane, easing 20% of the way per frame.
                    Quaternion directionalRotation = Quaternion.AngleAxis(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, new Vector3(0.0f, 0.0f, 1.0f));
                    _dotTransform.localRotation = Quaternion.Slerp(_dotTransform.localRotation, directionalRotation, 0.2f);
                
                    Transform child =_dotTransform.GetChild(0);
                    // The first child must exist. Its x scale is 1 plus half of currentSpeed, so a
                    // speed of 3 gives 2.5.
                    child.localScale = new Vector3(1.0f + (currentSpeed / 2), 1.0f, 1.0f);
                }
            }

            UpdateAggro();
        }

        // HACK - if there's a behavior that wants a different movement pattern to allow
        // it to override the bounce movement, have it set this true
        if (!disableBounceMovement)
        {
            // Bouncing runs in every non-inactive state, including custom behaviors, unless a
            // behavior has disabled it.
            BounceMovement();
        }

        speedBonus *= TimeManager.instance.GetGeometricScalar(0.96f);
        GetConfused();
    }

    private void GetConfused()
    {
        // Only custom-behavior dots reach this check, because Inactive dots returned earlier in
        // Update. Under a shield, every custom behavior except CatapultedEnemy falls back to
        // default wandering, but only while no boss exists.
        if (AtomicShield.SHIELD_COUNT > 0 && state != EnemyState.DefaultState && currentStateName != "CatapultedEnemy" && BossSpawnHandler.BOSS_COUNT == 0)
        {
            ChangeToState(string.Empty);
        }
    }

    public void ChangeToState(string stateName)
    {
        // A repeated name does nothing, so the current behavior is not disabled and re-enabled.
        if (currentStateName == stateName)
   return;

        // Any other name must be the type name of an EnemyBehavior component on this object.
        if (stateName != string.Empty && stateName != "Inactive")
        {
            // Every behavior is told to disable before the named one is enabled, so at most one
            // custom behavior runs.
            gameObject.SendMessage("EnableEnemyBehaviors", false, SendMessageOptions.DontRequireReceiver);

            state = EnemyState.CustomBehavior;
            EnemyBehavior eb = gameObject.GetComponent(stateName) as EnemyBehavior;
            eb.enabled = true;
        }
        else if (stateName == "Inactive")
        {
            state = EnemyState.Inactive;

            gameObject.SendMessage("EnableEnemyBehaviors", false);

            if (gameObject.rigidbody != null)
            {
                gameObject.rigidbody.useGravity = false;
            }
        }
        else
        {
            state = EnemyState.DefaultState;

            gameObject.SendMessage("EnableEnemyBehaviors", false);

            if (gameObject.rigidbody != null)
            {
                gameObject.rigidbody.useGravity = false;
            }
        }

        currentStateName = stateName;
    }

    private void UpdateAggro()
    {
        bool ghost = false;

        if (AtomicShield.SHIELD_COUNT > 0)
            ghost = true;

        // The check compares squared distances, so an aggro radius of 3 is compared against 9.
        // While inside range, speedBonus grows by speedIncreaseFromBounce per second.
        if (!ghost)
        {
            Vector3 aggrod = _dotTransform.position;
            Vector3 playerPos = _targetTransform.position;
            float distanceToPlayerSq = (aggrod - playerPos).sqrMagnitude;
            if (distanceToPlayerSq < (currentAggroRadius * currentAggroRadius))
            {
                speedBonus += speedIncreaseFromBounce * TimeManager.deltaTime;
            }
        }

        UpdateSteering();
    }

    private void UpdateSteering()
    {
        if (AtomicShield.SHIELD_COUNT > 0)
        {
            // The dot turns about z by the signed factor times the frame time. For example, 90
            // degrees per second at a 1/60 second frame is 1.5 degrees.
            Quaternion rotation = Quaternion.AngleAxis(_confusedTurnFactor * TimeManager.deltaTime, Vector3.forward);
            direction = rotation * direction;
        }
        else
        {
            Vector3 playerPos = _targetTransform.position;
            Vector3 enemyPos = _dotTransform.position;
            Vector3 enemyDir = enemyPos + (direction * currentSpeed);
            
            // The perpendicular is negated whenever IsLeft2D does not return 1, so the side push
            // points one way or the other depending on which side of the heading line the player
            // lies.
            int ccw = GameUtils.IsLeft2D(playerPos, enemyPos, enemyDir);
    
            _tempVec.x = direction.x;
            _tempVec.y = direction.y;
            _tempVec = Math2D.Perpendicular(_tempVec);
            
            if (ccw != 1)
            {
                _tempVec.x *= -1;
                _tempVec.y *= -1;
            }
            
            _scratchSteerVec.x = _tempVec.x * currentTurnSpeed;
            _scratchSteerVec.y = _tempVec.y * currentTurnSpeed;
            _scratchSteerVec.z = 0.0f;

            // The heading scaled by speed is added to the side push scaled by turn speed, then
            // normalized. With a unit perpendicular, a speed of 3 and a turn speed of 0.3 give a
            // turn of about atan(0.1), or 5.7 degrees per frame, whatever the frame time.
            float mx = (direction.x * currentSpeed) + _scratchSteerVec.x;
            float my = (direction.y * currentSpeed) + _scratchSteerVec.y;
            direction.Set(mx, my, 0.0f);
        }

        direction.z = 0.0f;
        direction.Normalize();
    }

    private void BounceMovement()
    {
        // Uses the same clamp and reflection as CapMovement, but with the fixed enemyRadius, no
        // center offset and no hit callbacks. Hitting both walls on one axis still flips it only
        // once.
        Vector3 pos = _dotTransform.position;
        Vector3 bounceMove = Vector3.one;
        bool collide = false;

		if (pos.x - enemyRadius < boundary.Left)
        {
            collide = true;
            bounceMove.x = -1;
            pos.x = boundary.Left + enemyRadius;
        }

        if (pos.x + enemyRadius > boundary.Right)
        {
            collide = true;
            bounceMove.x = -1;
            pos.x = boundary.Right - enemyRadius;
        }

        if (pos.y + enemyRadius > boundary.Top)
        {
            collide = true;
            bounceMove.y = -1;
            pos.y = boundary.Top - enemyRadius;
        }

        if (pos.y - enemyRadius < boundary.Bottom)
        {
            collide = true;
            bounceMove.y = -1;
            pos.y = boundary.Bottom + enemyRadius;
        }

        if(collide)
        {
            direction.x *= bounceMove.x;
            direction.y *= bounceMove.y;

            direction.z = 0.0f;
            direction.Normalize();

            if (direction.sqrMagnitude <= float.Epsilon)
            {
                direction = Random.onUnitSphere;
                direction.z = 0.0f;
                direction.Normalize();
            }
            
            // The position is written only when an edge was hit.
            _dotTransform.position = pos;
        }
    }

    private void SetDifficulty()
    {
        // The scaling is linear in level. With a speed of 3, an increase of 0.1 and level 5,
        // currentSpeed is 3.5.
        int level = DifficultyCurveHandler.currentDifficulty;
        currentSpeed = speed + (speedIncreaseFromBounce * level);
        currentAggroRadius = aggroRadius + (aggroIncreaseFromBounce * level);
        currentTurnSpeed = turnSpeed + (turnSpeedIncreaseFromBounce * level);
    }

    public static GameObject CreateEnemyDot(Vector3 startPosition)
    {
        // Returns null after game over, so callers must handle a null result.
        if (GameFlowControl.IsGameOver)
        {
            return null;
        }   

        string prefabName = "EnemyDot";

        if (DeviceInfo.IsLowGraphics)
        {
            prefabName = "EnemyDot_low";
        }

        // The pool returns an object for that prefab name. ChangeToState(string.Empty) sets
        // DefaultState, so SafeStart then sends the dot Inactive with a fresh timer.
        GameObject obj = ObjectPool.instance.GetObjectForType(prefabName, false);
        obj.transform.position = startPosition;
        EnemyDotAI dotAi = obj.GetComponent<EnemyDotAI>();
        dotAi.ChangeToState(string.Empty);
        dotAi.SafeStart();

        return obj;
    }

    public static GameObject CreateEnemyDotWithPhysics(Vector3 startPosition)
    {
        if (GameFlowControl.IsGameOver)
        {
            return null;
        }

        // Follows the same steps with the physics prefab. SafeStart still makes its rigidbody
        // kinematic.
        string prefabName = "EnemyDotWithPhysics";

        if (DeviceInfo.IsLowGraphics)
        {
            prefabName = "EnemyDotWithPhysics_low";
        }

        GameObject obj = ObjectPool.instance.GetObjectForType(prefabName, false);
        obj.transform.position = startPosition;
        EnemyDotAI dotAi = obj.GetComponent<EnemyDotAI>();
        dotAi.ChangeToState(string.Empty);
        dotAi.SafeStart();

        return obj;
    }

    public static void ReleaseEnemyDot(GameObject o)
    {
        // An object that is already pooled returns early, so a second release does nothing.
        if (ObjectPool.instance.ObjectAlreadyPooled(o))
        {
            return;
        }

        if (!o.activeInHierarchy)
        {
            o.SetActive(true);
        }
        EnemyDotAI dotAi = o.GetComponent<EnemyDotAI>();
        dotAi.disableBounceMovement = false;
        // The default state clears any custom behavior name, so the next Create call's
        // ChangeToState(string.Empty) is a no-op.
        dotAi.ChangeToState(string.Empty);

        // Removes the tween that SafeStart registered.
        Go.removeTween(dotAi._appearanceTween);

        SphereCollider col = o.GetComponent<SphereCollider>();
        if (col != null)
        {
            // The collider is re-enabled so the object comes out of the pool able to collide.
            col.enabled = true;
        }

        iTween.Stop(o);
        ObjectPool.instance.PoolObject(o);
    }
}
