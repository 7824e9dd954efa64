using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This controls a wave that spawns and launches pointonium based on local referenced points (not bound to cannons)
/// </summary>
public class PointoniumWaveController : MonoBehaviour {
    
    public bool cascades;
    public float cascadeTimeGap;
    public float spawnDelay;

    public List<PointoniumDataMarker> markers;

    // current index in our spawn cycle
    private int _index;
    private float _timeLeft, _delayLeft;

	void Start () {
        this._index = 0;
        this._delayLeft = spawnDelay;	
	}

    // Makes sure that any lingering points are cast back out into the world to continue their party
    void OnDisable()
    {
        // Disabling the wave frees every marker's pointonium so it is not destroyed along with the
        // wave.
        foreach (PointoniumDataMarker pdm in this.markers)
        {
            pdm.ReleasePointonium();
        }
    }

    // Spawns pointonium Cascading through a timed method, or all of them one after another
	void Update () {

        if (_delayLeft > 0)
        {
            _delayLeft -= TimeManager.deltaTime;
            return;
        }

        // The index at markers.Count means every marker has spawned; after that, Update does
        // nothing.
        if (this._index < markers.Count)
        {
            if (cascades)
            {
                // The timer starts at 0, so the first marker spawns as soon as the delay ends.
                this._timeLeft -= TimeManager.deltaTime;
                if (this._timeLeft <= 0)
                {
                    SpawnNextPointonium();
                    this._index++;
                    this._timeLeft = this.cascadeTimeGap;
                }
            }
            else
            {
                // Without cascades, every marker spawns in a single frame.
                for (int ii = 0; ii < markers.Count; ii++)
                {
                    this._index = ii;
                    SpawnNextPointonium();
                }
                this._index = this.markers.Count;
            }
        }
	}

    // Calls the marker to spawn a local pointonium
    void SpawnNextPointonium()
    {
        PointoniumDataMarker data = this.markers[_index];
        data.Spawn();
    }
}
