/*
 * When enabled, moves the Player-tagged object to a randomly picked entry of spawnLocations,
 * flattened to z = 0, then destroys its own object; with an empty list it does nothing.
 */
using UnityEngine;
using System.Collections.Generic; 

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Player Spawn Handler")]
public class PlayerSpawnHandler : MonoBehaviour {
    public List<GameObject> spawnLocations;

    // Use this for initialization
    void OnEnable() {
        if(spawnLocations.Count > 0) {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            int spawnLocationIndex = Random.Range(0, spawnLocations.Count);
            Vector3 spawnLocation = spawnLocations[spawnLocationIndex].transform.position;
            spawnLocation.z = 0;
            player.transform.position = spawnLocation;
            Destroy(gameObject);
        }
    }
}
