/*
 * Runs the mark-and-execute weapon. Start stops game time and freezes physics, spawns a reticle
 * and turns on the scanline overlay. During Marking, each enemy under the reticle gets a highlight
 * marker. When markTime runs out, the reticle tweens back to the player and shrinks. The final
 * iTween callback switches to Executing, which restores time, removes the reticle, unfreezes
 * physics and broadcasts weaponFinished. Painted enemies are then killed one per executionGap,
 * with a tracer and muzzle flash, until none remain. After that the markers are pooled and the
 * manager destroys itself. CleanUp can abort the sequence at any stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarknExecuteManager : MonoBehaviour {

    public float markTime = 3.0f;
    /// <summary>
    /// Counts down with Time.deltaTime, because TimeManager.timeScale is held at zero during
    /// marking.
    /// </summary>
    float markTimeLeft;

    public GameObject reticlePrefab;
    public GameObject scanlinePrefab;
    GameObject scanline;
    public float executionGap = 0.064f;
    public float punchZoomAmount = 3.0f;
    public float punchZoomTime = 0.1f;

    public float reticleMoveToPlayerTime = 0.25f;
    public float reticleShrinkTime = 0.25f;

    MarkStates currentState;

    GameObject reticle;
    /// <summary>
    /// Enemies are kept in paint order and executed first in, first out. The markers go in a
    /// separate list so they can be returned to the pool.
    /// </summary>
    List<EnemyDotAI> paintedEnemies;
    List<GameObject> targets;

    CollisionResolver collisionManager;

    /// <summary>
    /// Starts at the float default of zero, so the first enemy dies on the first Executing frame.
    /// </summary>
    float timeTilExecution;
    GameObject player;

    KillCounter _counter;

	// Use this for initialization
	void Start () {
        _counter = gameObject.GetComponent<KillCounter>();
        currentState = MarkStates.Marking;

        player = GameObject.FindGameObjectWithTag("Player");

        targets = new List<GameObject>();
        paintedEnemies = new List<EnemyDotAI>();

        markTimeLeft = markTime;

        TimeManager.timeScale = 0.0f;

        reticle = Instantiate(reticlePrefab, gameObject.transform.position, Quaternion.identity) as GameObject;
        collisionManager = CollisionResolver.Instance;
        collisionManager.AddReticle(reticle);

        Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(0.75f);
        // Parented to the camera at zero offset, so the manager moves with the view.
        gameObject.transform.parent = Camera.main.transform;
        gameObject.transform.localPosition = Vector3.zero;

        // ignoreTimeScale lets the camera keep tracking the reticle while TimeManager.timeScale is
        // zero.
        Camera.main.GetComponent<CameraFollowPlayer>().ignoreTimeScale = true;
        Camera.main.GetComponent<CameraFollowPlayer>().FocusOnObject(reticle, markTimeLeft);

        SetNightVision(true);

        FreezePhysicsObjects();
	}

    void OnEnable()
    {
        // The satellite events hide the markers while the planet cracker sequence plays and show
        // them again afterwards.
        Messenger.AddListener("satelliteStarted", SatelliteBegun);
        Messenger.AddListener("satelliteEnded", SatelliteEnded);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("satelliteStarted", SatelliteBegun);
        Messenger.RemoveListener("satelliteEnded", SatelliteEnded);
    }

    void SatelliteBegun()
    {
        foreach (GameObject obj in targets)
        {
            obj.SetActive(false);
        }
    }

    void SatelliteEnded()
    {
        foreach(GameObject obj in targets)
        {
            obj.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (currentState == MarkStates.Marking) {
            float lastTimeLeft = markTimeLeft;

            markTimeLeft -= Time.deltaTime;
            HandleTargetPainting();

            // Comparing with the previous value makes the switch happen only once.
            // RegainingControl then waits for the iTween callbacks to advance the state.
            if (markTimeLeft <= 0 && lastTimeLeft > 0) {
                SetupRegainControl();
                currentState = MarkStates.RegainingControl;
            }
        } else if (currentState == MarkStates.RegainingControl) {

        } else if (currentState == MarkStates.Executing) {
            // With executionGap 0.064 and three painted enemies, kills land at about 0, 0.064 and
            // 0.128 seconds of TimeManager time.
            if (paintedEnemies.Count > 0) {
                timeTilExecution -= TimeManager.deltaTime;

                if (timeTilExecution <= 0) {
                    ExecuteEnemy();
                    timeTilExecution = executionGap;
                }
            }
            else {
                // Reached on the first Executing frame if nothing was painted.
                ClearTargets();
                Destroy(gameObject);
            }
        }
	}

    void SetupRegainControl()
    {
        SetNightVision(false);

        Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(0.5f);
        // iTween calls FinishedMovingReticle on this object by name, so that method name must stay
        // the same.
        iTween.MoveTo(reticle, iTween.Hash("position", player.transform.position, "time", reticleMoveToPlayerTime, "oncomplete", "FinishedMovingReticle", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutCubic));

        // Disabled so that tilt input does not fight the tween.
        reticle.GetComponent<ReticleControl>().enabled = false;
    }

    void FinishedMovingReticle()
    {
        iTween.ScaleTo(reticle, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1.0f), "time", reticleShrinkTime, "easetype", iTween.EaseType.easeInBack,
                                            "oncomplete", "FinishedRegainingControl", "oncompletetarget", gameObject));
    }

    void FinishedRegainingControl()
    {
        currentState = MarkStates.Executing;
        SetupExecution();
    }

    void SetupExecution()
    {
        TimeManager.timeScale = 1.0f;
        // The reticle is unregistered from the collision manager before it is destroyed.
        collisionManager.RemoveReticle(reticle);
        Destroy(reticle);
        UnfreezePhysicsObjects();
        // weaponFinished is sent at the start of execution, before the kills finish.
        Messenger<GameObject>.Invoke("weaponFinished", gameObject);
    }

    void ClearTargets()
    {
        foreach(GameObject obj in targets)
        {
            ObjectPool.instance.PoolObject(obj);
        }
        targets.Clear();
    }

    void HandleTargetPainting()
    {
        // May return null, which is treated as no hits.
        List<EnemyDotAI> enemies = collisionManager.IsReticleHittingEnemies();
        if(enemies != null)
        {
            foreach (EnemyDotAI enemy in enemies)
            {
                // The Contains check stops an enemy that stays under the reticle across frames
                // from being painted twice.
                if (!paintedEnemies.Contains(enemy))
                {
                    paintedEnemies.Add(enemy);

                    // This flag stays set until the enemy is executed or CleanUp clears it.
                    enemy.skipCollisionResolution = true;

                    PaintTarget(enemy.gameObject);
                }
            }
        }
    }

    void PaintTarget(GameObject enemy)
    {
        Vector3 markPosition = enemy.transform.position;
        // The marker's z is fixed at -0.1, whatever depth the enemy is at.
        markPosition.z = -0.1f;

        GameObject mark = MarkerTargetHighlight.CreateMarkTarget(markPosition);
        mark.transform.parent = enemy.transform;
        targets.Add(mark);
        // The kill count rises when an enemy is painted, not when it is killed.
        _counter.DotKills += 1;
        Messenger<GameObject>.Invoke("targetPainted", enemy);
    }

    void ExecuteEnemy()
    {
        EnemyDotAI enemy = paintedEnemies[0];
        Vector3 enemyPosition = enemy.gameObject.transform.position;
        Vector3 playerPosition = player.transform.position;

        Vector3 connectingVector = enemyPosition - playerPosition;
        float connectingLength = connectingVector.magnitude;

        GameObject markerTracer = MarkerTracer.GetMarkerTracer();
        // The width is read right after SafeStart reset the scale to one, so it is the unscaled
        // width.
        float baseLength = markerTracer.collider.bounds.size.x;
        // For example, enemy minus player (3,4) gives length 5. With a base width of 2, the tracer
        // is stretched 2.5 times on x, rotated 53.13 degrees and centred at the player plus
        // (1.5,2).
        float scaling = (connectingLength / baseLength);

        markerTracer.transform.localScale = new Vector3(scaling, 1.0f, 1.0f);

        float angle = Mathf.Atan2(connectingVector.y, connectingVector.x) * Mathf.Rad2Deg;
        Quaternion quat = Quaternion.AngleAxis(angle, new Vector3(0, 0, 1));
        markerTracer.transform.rotation = quat;

        Vector3 tracerPosition = playerPosition + connectingVector * 0.5f;
        markerTracer.transform.position = tracerPosition;

        GameObject muzzleFlash = ObjectPool.instance.GetObjectForType("muzzleFlash", false);
        // The flash sits 0.5 units from the player along the line, nudged 0.01 toward negative z.
        Vector3 flashPosition = playerPosition + connectingVector.normalized * 0.5f;
        flashPosition.z -= 0.01f;
        muzzleFlash.transform.position = flashPosition;
        muzzleFlash.transform.rotation = quat;

        collisionManager.KillEnemy(enemy);
        Camera.main.GetComponent<CameraZoomEffects>().PunchZoom(punchZoomAmount, punchZoomTime);

        // The front enemy is removed only after it is killed, which keeps the order first in,
        // first out.
        paintedEnemies.RemoveAt(0);
    }

    void UnfreezePhysicsObjects()
    {
        Freezer.UnfreezeAll();
    }

    void FreezePhysicsObjects()
    {
        Freezer.FreezeAll();
    }

    public void CleanUp()
    {
        SetNightVision(false);
        ClearTargets();

        // Painted enemies not yet executed go back to normal collision resolution.
        foreach (EnemyDotAI enemy in paintedEnemies)
        {
            enemy.skipCollisionResolution = false;
        }

        // If execution has not started, this undoes what SetupExecution would have done. Once
        // executing, those steps are already done.
        if (currentState != MarkStates.Executing)
        {
            TimeManager.timeScale = 1.0f;
            collisionManager.RemoveReticle(reticle);
            Destroy(reticle);
            UnfreezePhysicsObjects();
        }
        
        Destroy(gameObject);
    }

    void SetNightVision(bool on)
    {
        // On low graphics no overlay is created or removed.
        if(!DeviceInfo.IsLowGraphics)
        {
            if (on) { 
                // Turning it on while it is already on replaces the overlay rather than stacking a
                // second one.
                if(scanline != null)
                {
                    Destroy(scanline);
                }
                scanline = Instantiate(scanlinePrefab) as GameObject; 
            }
            else { 
                Destroy(scanline);
                scanline = null; 
            }
        }
    }
}
