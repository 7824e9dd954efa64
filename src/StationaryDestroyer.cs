using UnityEngine;
using System.Collections.Generic;

//Handles cases where moving barriers are too close together, and notifies/destroys one
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(PinBarrier))]
public class StationaryDestroyer : MonoBehaviour {
    
    /// <summary>
    /// Shared by every instance so each barrier can test itself against all others; OnDestroy
    /// removes entries.
    /// </summary>
    static private List<StationaryDestroyer> _allTriggers = new List<StationaryDestroyer>();

    private int _counter;
    private CapsuleCollider _collider;
	void Awake () {
        _collider = GetComponent<CapsuleCollider>();
        _allTriggers.Add(this);
    }

    void OnDestroy()
    {
        _allTriggers.Remove(this);
    }

    void Start()
    {
        InvokeRepeating("CheckCollisions", 1.0f, 1.0f);
    }
	
    //Counts how many updates this trigger has been active for
	void Update () {
        // Frames enabled; the larger count belongs to the older barrier.
        _counter++;
	}

    void OnEnable()
    {
        // Checks at once on enable so a barrier spawned on top of another is resolved before the
        // one-second repeat comes around.
        CheckCollisions();
    }

    //Checks to see if there's an overlap
    void CheckCollisions()
    {
        if (!enabled)
            return;
        foreach (StationaryDestroyer t in _allTriggers)
        {
            if (t == this || !t.enabled)
                continue;
            Vector3 myPos = transform.position;
            Vector3 otherPos = t.gameObject.transform.position;
            Vector3 dist = otherPos - myPos;
            // Two capsules of the same radius overlap when their centers are closer than twice
            // that radius; squared values avoid a square root.
            float totalRad = _collider.radius * 2;
            if (dist.sqrMagnitude < totalRad * totalRad)
            {
                CheckForKill(t);
            }
        }
    }

    //Determines which of the two overlapping triggers has been active longer and
    //destroys the barrier of that one
    private void CheckForKill(StationaryDestroyer other)
    {
        if (!enabled) //saving us a crash..
            return;
        StationaryDestroyer target = other;
        // On a tie the other barrier is killed.
        if (other._counter < _counter) //this trigger has been active longer
        {
            target = this;
        }

        PinBarrier p = target.gameObject.GetComponent<PinBarrier>();
        p.ShowNormalDeath();
        p.Kill();
        // Disabled so neither barrier acts on this pair again before the destroy goes through.
        target.enabled = false; //just to be safe since we are destroying
    }
}
