/*
 * Tracks the pellets of one volley. AddMissile links each pellet back to this arbiter. When
 * RemoveMissile empties the list, the arbiter broadcasts weaponFinished and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class MagicMissileArbiter : MonoBehaviour {

    List<ShotgunPellet> _missiles = new List<ShotgunPellet>();

    private void Start()
    {
    }

    public void AddMissile(ShotgunPellet missile)
    {
        _missiles.Add(missile);
        missile.SetArbiter(this);
    }
    public void RemoveMissile(ShotgunPellet missile)
    {
        _missiles.Remove(missile);
        // The check runs even if the pellet was not in the list.
        CheckForEnding();
    }

    void CheckForEnding()
    {
        if (_missiles.Count == 0)
        {
            Messenger<GameObject>.Invoke("weaponFinished", gameObject);
            Destroy(gameObject);
        }
    }
}
