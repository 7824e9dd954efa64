/*
 * Runs a shield that follows the player, captures enemy dots that enter its trigger, and expires
 * after shieldTime. Start pops the shield up from zero scale, counts it in SHIELD_COUNT and builds
 * a shrink tween without starting it. Update counts down the remaining time. On expiry it
 * reactivates mainSequencer, starts the shrink, makes the player invincible and, shortly after,
 * makes the hungry dots that replaced the captured enemies start sucking. CleanUp hands captured
 * enemies and hungry dots to a new pooler, spawns a catapult and destroys the shield.
 */
using UnityEngine;
using System.Collections.Generic;

public class StickyShield : MonoBehaviour
{
    /// <summary>
    /// Counts live shields: it goes up in Start and down through DecrementShieldCount, which never
    /// lets it go below zero.
    /// </summary>
    public static int SHIELD_COUNT = 0;

    [HideInInspector]
    public GameObject player;
    public GameObject mainSequencer;

    /// <summary>
    /// The GoTween property "ShrinkTweener" animates _shrinkTweener from 1 to 0 through this
    /// property, which it finds by name.
    /// </summary>
    public float ShrinkTweener
    {
        get { return _shrinkTweener; }
        set { _shrinkTweener = value; }
    }

    public GameObject catapultPrefab;

    public float rotationalLag = 0.1f;  // lower = faster lag
    public float captureRadius = 3;
    public float shieldTime;
    List<EnemyDotAI> capturedEnemies;
    private List<HungryDotSuck> hungryDots;
    CollisionResolver collisionManager;
    /// <summary>
    /// The spawn depth; UpdatePosition copies the player's x and y but keeps this z.
    /// </summary>
    private float zOffset;
    private float shieldTimeLeft;
    private bool deadShield;
    private KillCounter _counter;
    GoTween _shrinkTween;
    private float _shrinkTweener = 1;

    private bool _suckingEnabled;
    private static bool _disableEnemyPush;

    void Start()
    {
        _suckingEnabled = true;

        _counter = GetComponent<KillCounter>();
        hungryDots = new List<HungryDotSuck>();
        deadShield = false;
        shieldTimeLeft = shieldTime;
        capturedEnemies = new List<EnemyDotAI>();
        zOffset = gameObject.transform.position.z;

        // The shield starts at zero scale and springs to full size over 0.5 s.
        gameObject.transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));

        collisionManager = CollisionResolver.Instance;

        SHIELD_COUNT++;

        _shrinkTweener = 1;

        // The shrink takes 0.8 s after a 0.9 s delay. autoRemoveOnComplete is false so CleanUp can
        // still remove it, and it runs only once Update adds it to Go.
        FloatTweenProperty shrinkProp = new FloatTweenProperty("ShrinkTweener", 0, false);
        GoTweenConfig shrinkConfig = new GoTweenConfig();
        shrinkConfig.addTweenProperty(shrinkProp);
        shrinkConfig.setEaseType(GoEaseType.BackIn);
        shrinkConfig.setDelay(0.9f);
        _shrinkTween = new GoTween(this, 0.8f, shrinkConfig, null);
        _shrinkTween.autoRemoveOnComplete = false;
    }

    public void ExtendTime()
    {
        // The clamp refills the shield to full but never past it: with shieldTime 5 and 2 s left,
        // 7 becomes 5.
        shieldTimeLeft += shieldTime;
        shieldTimeLeft = Mathf.Clamp(shieldTimeLeft, 0, shieldTime);
    }

    void Update()
    {
        if (deadShield)
        {
            UpdatePosition();
            return;
        }

        shieldTimeLeft -= TimeManager.deltaTime;

        // deadShield is set here, so this branch runs once; later frames only follow the player.
        if (shieldTimeLeft <= 0 && !deadShield)
        {
            deadShield = true;
            DecrementShieldCount();

            // turn on the main sequencer
            mainSequencer.SetActive(true);

            Go.addTween(_shrinkTween);

            player.GetComponent<PlayerControl>().MakeInvincible(3);

            // This runs 0.95 s later, just after the shrink's 0.9 s delay has passed.
            Invoke("StartDotSucking", .95f);
            return;
        }
        else
            UpdatePosition();
    }

    void StartDotSucking()
    {
        // Clearing the flag makes OnNewDotGrab ignore new enemies while the hungry dots suck.
        _suckingEnabled = false;
        foreach (HungryDotSuck hungryDot in hungryDots)
        {
            hungryDot.StartSuck();
        }
    }

    void UpdatePosition()
    {
        Vector3 pos = player.transform.position;
        pos.z = zOffset;
        transform.position = pos;

        transform.rotation = Quaternion.Slerp(transform.rotation, player.transform.rotation, rotationalLag);
    }

    public void CleanUp()
    {
        if (_shrinkTween != null)
        {
            Go.removeTween(_shrinkTween);
        }

        KillAllEnemies();
        PushEnemies();
        DecrementShieldCount();
        Destroy(gameObject);
    }

    // Remove Captured Enemies
    public void KillAllEnemies()
    {
        // A fresh pooler object is made on each call. Hungry dots are unparented and deactivated
        // before pooling so they outlive the shield's Destroy.
        GameObject obj = new GameObject();
        QueuedObjectPooler pool = obj.AddComponent<QueuedObjectPooler>();

        foreach (EnemyDotAI ai in capturedEnemies)
        {
            if (!_disableEnemyPush)
                pool.AddEnemy(ai);
		}
        capturedEnemies.Clear();

        foreach (HungryDotSuck hungryDot in hungryDots)
        {
            hungryDot.gameObject.transform.parent = null;
            hungryDot.gameObject.SetActive(false);
            pool.AddObj( hungryDot.gameObject );
        }
        hungryDots.Clear();

        Messenger<GameObject>.Invoke("weaponFinished", gameObject);
    }

    public void PushEnemies()
    {
        if (_disableEnemyPush)
            return;

        // The catapult spawns at the shield's position; the instance is not kept.
        GameObject catapult = GameObject.Instantiate(catapultPrefab, gameObject.transform.position, Quaternion.identity) as GameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        OnNewDotGrab(other, false);
    }

    public void OnNewDotGrab(Collider other, bool sendMsg)
    {
        if (!enabled)
            return;

        if (!_suckingEnabled)
            return;

        if (other.gameObject.CompareTag("enemyDotCollider"))
        {
            // The tagged collider sits on a child, so the AI is read from its parent.
            // ConfigureCaptureEnemy sets skipCollisionResolution, so an already captured enemy is
            // skipped here.
            EnemyDotAI ai = other.gameObject.transform.parent.gameObject.GetComponent<EnemyDotAI>();
            if (ai.skipCollisionResolution)
                return;

            capturedEnemies.Add(ai);
            ConfigureCaptureEnemy(ai);

            if (sendMsg)
                Messenger<GameObject, List<HungryDotSuck>>.Invoke("capturedStickyEnemy", gameObject, hungryDots);
        }
    }

    void ConfigureCaptureEnemy(EnemyDotAI ai)
    {
        ai.skipCollisionResolution = true;
        ai.disableBounceMovement = true;
        ai.ChangeToState("CapturedEnemy");
        
        // The pooled hungry dot takes the enemy's place and is parented to the shield, so it moves
        // with it.
        GameObject hungryDotObj = ObjectPool.instance.GetObjectForType("hungryDot", false);
        hungryDotObj.transform.position = ai.gameObject.transform.position;

        hungryDotObj.transform.parent = gameObject.transform;
        hungryDotObj.GetComponent<StickyDotHelper>().shield = this;
        hungryDots.Add(hungryDotObj.GetComponent<HungryDotSuck>());

		Messenger<EnemyDotAI>.Invoke("enemyDot_removed_from_arena", ai);
        
		ai.gameObject.SetActive(false);
        _counter.DotKills++;
    }

    public static void CleanUpStickyShields()
    {
        // While this static flag is set, each CleanUp skips pooling enemies and spawning
        // catapults; it is cleared once every tagged shield is cleaned.
        _disableEnemyPush = true;

        GameObject[] shields = GameObject.FindGameObjectsWithTag("stickyshield");
        foreach (GameObject shield in shields)
        {
            shield.GetComponent<StickyShield>().CleanUp();
        }

        _disableEnemyPush = false;
    }

    private static void DecrementShieldCount()
    {
        SHIELD_COUNT--;
        if (SHIELD_COUNT < 0)
            SHIELD_COUNT = 0;
    }
}
