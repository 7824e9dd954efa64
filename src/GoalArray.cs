/*
 * Every switchInterval seconds of TimeManager time it hides all goals and shows a random number of
 * them, from minGoals to maxGoals. It never chooses the last goal shown in the round before. While
 * a super ball is active, swaps stop and all goals stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Activates a subset of goals on a regular interval
/// </summary>
public class GoalArray : MonoBehaviour {

    public float switchInterval;
    public int minGoals;
    public int maxGoals;

    public List<GameObject> goals;

    float switchTimeLeft;
    GameObject lastGoal;
    bool _blockGoals;
    
    void OnEnable()
    {
        Messenger.AddListener("SuperBallStarted", OnSuperBallStart);
        Messenger.AddListener("SuperBallEnded", OnSuperBallEnd);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("SuperBallStarted", OnSuperBallStart);
        Messenger.RemoveListener("SuperBallEnded", OnSuperBallEnd);
    }

	// Use this for initialization
	void Start () 
    {
        _blockGoals = false;
        switchTimeLeft = switchInterval;
        foreach (GameObject g in goals)
        {
            g.SetActive(false);
        }

        
	}
	
	// Update is called once per frame
	void Update () {

        switchTimeLeft -= TimeManager.deltaTime;

        // While swaps are blocked, the timer stays at or below zero, so a swap happens on the
        // first frame after the super ball ends.
        if (switchTimeLeft <= 0f)
        {
            if (!_blockGoals)
            {
                SwapGoals();

                switchTimeLeft = switchInterval;
            }
        }
	}

    void SwapGoals()
    {
        foreach (GameObject g in goals)
        {
            g.SetActive(false);
        }

        // The integer Random.Range excludes its maximum, so one is added for maxGoals to be reached.
        int goalCount = Random.Range(minGoals, maxGoals + 1);
        List<GameObject> candidates = new List<GameObject>(goals);
        // Each pick is taken out of candidates, so no goal is shown twice in one swap, and
        // lastGoal ends as the final pick. With 4 goals and a previous lastGoal, 3 candidates
        // remain.
        candidates.Remove(lastGoal);
        for (int i = 0; i < goalCount; i++)
        {
            int index = Random.Range(0, candidates.Count);
            GameObject goal = candidates[index];
            candidates.RemoveAt(index);
            goal.SetActive(true);
            lastGoal = goal;
        }
        
    }

    void OnSuperBallStart()
    {
        _blockGoals = true;
        foreach (GameObject g in goals)
        {
            g.SetActive(false);
        }
    }

    void OnSuperBallEnd()
    {
        _blockGoals = false;
    }

}
