using UnityEngine;
using System.Collections.Generic;

/*
 * Support for the ninja boss's launching mechanic
 */

public class NinjaLauncher : MonoBehaviour {

    public float waitTime;
    public float dotSpeed = 2f;
    public float cascadeTime = 0.2f;
    public bool cascades;

    [HideInInspector]
    public bool launching;
    [HideInInspector]
    public int enemiesToSpawn;
    /// <summary>
    /// Queued dots are held as children of this object until they are launched.
    /// </summary>
    private List<EnemyDotAI> enemies;

    private float waitTimeLeft, cascadeTimeLeft;


    void Start()
    {
        launching = false;
        enemies = new List<EnemyDotAI>();
        waitTimeLeft = waitTime;
        cascadeTimeLeft = cascadeTime;
    }

    // Register removal routines based on dots leaving the arena
    void OnEnable()
    {
        Messenger<EnemyDotAI>.AddListener("enemyDot_removed_from_arena", OnDotDied);
    }
    void OnDisable()
    {
        Messenger<EnemyDotAI>.RemoveListener("enemyDot_removed_from_arena", OnDotDied);
    }

    // unparents someone leaving the game; in case something happened before the launcher could handle it. It happens.
    void OnDotDied( EnemyDotAI ai ){
        // The listener can fire before Start has created the list.
        if (enemies == null)
        {
            return;
        }
        // A dot that dies while queued is unparented so destroying the launcher does not take it
        // along, and it is removed so it is never launched.
        if( enemies.Contains( ai ) ){
            ai.gameObject.transform.parent = null;
            enemies.Remove( ai );
        }
    }
    
	void Update () {

        if (!launching) { return; }

        // The wait runs once; after it, every frame either cascades or launches everything.
        waitTimeLeft -= TimeManager.deltaTime;

        if (waitTimeLeft <= 0)
        {
            if (cascades)
            {
                cascadeTimeLeft -= TimeManager.deltaTime;

                // Launch a dot
                if (cascadeTimeLeft <= 0)
                {
                    cascadeTimeLeft = cascadeTime;
                    LaunchNextDot();

                    // Once all enemies are spawned, we can get rid of ourselves
                    if (enemiesToSpawn == 0)
                    {
                        CleanUp();
                    }
                }
            }
            else
            {
                // The count is fixed first because each launch removes an entry from the list.
                int maxCount = enemies.Count;
                for (int ii = 0; ii < maxCount; ii++)
                {
                    LaunchNextDot();
                }
                CleanUp();
            }
        }

	}

    // Launches the next dot away from the boss
    void LaunchNextDot()
    {
        enemiesToSpawn--;

        if(enemies.Count == 0){ return; }

        // Dots launch in the order they were added.
        EnemyDotAI ai = enemies[0];
        ai.skipCollisionResolution = false;
        TurretShotEnemy turretShot = ai.gameObject.GetComponent<TurretShotEnemy>();
        turretShot.speed = dotSpeed;
        Vector3 thisPos = ai.gameObject.transform.position;
        // The direction points from the launcher's position out through the dot.
        Vector3 aimingPost = thisPos - gameObject.transform.position;
        turretShot.direction = aimingPost.normalized;
        // The dot is unparented so it keeps moving after the launcher is destroyed.
        ai.gameObject.transform.parent = null;
        ai.ChangeToState("TurretShotEnemy");
        
        enemies.Remove(ai);
    }

    void CleanUp()
    {
        Object.Destroy(this.gameObject);
    }

    // Adds an enemy to the ninja. Basically queues them up to spawn. :)
    public void AddEnemy( EnemyDotAI ai ){
        enemies.Add(ai);
        ai.gameObject.transform.parent = this.gameObject.transform;
    }

    // Starts the spawning process
    public void StartLaunching()
    {
        launching = true;
    }

}
