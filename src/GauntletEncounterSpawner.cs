/*
 * Counts down between encounter spawns and, when the timer runs out, instantiates the next
 * encounter wave prefab. In order mode it cycles through encounterWavePrefabs, and in random mode
 * it draws from a shuffled deck. The countdown only runs while BossSpawnHandler.BOSS_COUNT is
 * zero.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * 
 * Spawns boss encounter waves after a specific amount of time in rotation, or at random
 * 
 */ 

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Gauntlet Encounter Spawner")]
public class GauntletEncounterSpawner : MonoBehaviour {

    // Wave prefabs to spawn
    public List<GameObject> encounterWavePrefabs;
    public float timeBetweenBosses = 3f;
    public bool randomSelection = false;

    private float timeLeft;
    private int _currentIndex;

    // Deck of wave prefabs, used only when in random mode
    private List<GameObject> _deck;


    void Start()
    {
        this._deck = new List<GameObject>();
        this._currentIndex = 0;
        this.timeLeft = this.timeBetweenBosses;
    }

    void Update()
    {
        // While a boss is alive the timer is paused, not reset, so after the boss leaves it
        // resumes from where it stopped.
        if (BossSpawnHandler.BOSS_COUNT > 0)
        {
            return;
        }
        timeLeft -= TimeManager.deltaTime;
        if (timeLeft <= 0)
        {
            timeLeft = timeBetweenBosses;
            this.SpawnEncounter();
        }
    }


    private void SpawnEncounter()
    {
        if (encounterWavePrefabs.Count == 0 || BossSpawnHandler.BOSS_COUNT > 0)
        {
            return;
        }


        if (!this.randomSelection)
        {
            // The index wraps after the last prefab; with 3 prefabs, spawns go 0, 1, 2, 0, 1 and
            // so on.
            int index = this._currentIndex;
            this._currentIndex++;
            if (this._currentIndex >= encounterWavePrefabs.Count)
            {
                this._currentIndex = 0;
            }
            GameObject prefab = encounterWavePrefabs[index];
            Object.Instantiate(prefab);
        }
        else
        {
            GameObject prefab = this.getNextRandomPrefab();
            Object.Instantiate(prefab);
        }


    }


    private GameObject getNextRandomPrefab()
    {

        // The deck is refilled and reshuffled only when it is empty, so every prefab in the list
        // is drawn once before any is drawn again.
        if (this._deck.Count == 0)
        {
            this._deck.AddRange(this.encounterWavePrefabs);
            GameUtils.Shuffle(this._deck);
        }
        GameObject prefab = this._deck[0];
        this._deck.RemoveAt(0);

        return prefab;
    }
}
