/*
 * Keeps one random goal from the list active, and when a "SwitchGoals" message names the goal
 * scored on, hides it and shows another at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalSwitcher : MonoBehaviour {

	public List<GameObject> goals;
	
	// Use this for initialization
	void Start () {
		foreach (GameObject go in goals) {
			go.SetActive(false);
		}
		goals[Random.Range(0, goals.Count)].SetActive(true);
	}
	
	void OnEnable() {
		Messenger<GameObject>.AddListener("SwitchGoals", SwitchGoals);
	}
	
	void OnDisable() {
		Messenger<GameObject>.RemoveListener("SwitchGoals", SwitchGoals);
	}

	// Update is called once per frame
	void Update () { }

	void SwitchGoals(GameObject goalScoredOn) {
		// Excluding the scored goal makes the next active goal always differ from it.
		var otherGoals = goals.FindAll(x => x != goalScoredOn);
		goalScoredOn.SetActive(false);
		otherGoals[Random.Range(0, otherGoals.Count)].SetActive(true);
	}
}
