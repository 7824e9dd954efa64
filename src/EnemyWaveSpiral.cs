using UnityEngine;

// Controls the dot cannons to fire a spiral of dots to destroy the player
[RequireComponent(typeof(DotCannon))]
public class EnemyWaveSpiral : EnemyWaveBase {

    //reference to our dot cannon who spawns the dots
    private DotCannon cannon;

    // total number of enemies in this wave
    private int maxEnemyCount;

    // Use this for initialization
    void Start () {
        cannon = gameObject.GetComponent<DotCannon>();
        // The wave's delay and cascade timing are taken from the cannon, so the cannon's settings
        // drive the spawn rhythm.
        cannon.activiationDelay = spawnDelayInSeconds;
        delayBetweenCascades = cannon.coolDown;
        maxEnemyCount = GetEnemyCount();

        // Routines expect an array, so make an array of default positions to get the correct number of spawns
        Vector3[] positions = new Vector3[maxEnemyCount];
        SubmitEnemyList(positions);
    }
	
	// Update is called once per frame
	public override void Update () {

        //Once the max number of enemies have been spawned, remove this wave
        if (cannon.dotsFired >= maxEnemyCount) {
            RemoveFromGame();
        }
    }
}
