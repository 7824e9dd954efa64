using UnityEngine;

/// <summary>
/// When a ball enters, adds a point, reports the goal, moves the goal and clears every enemy.
/// </summary>
public class GoalTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("soccerball")){
			Messenger<int>.Invoke("scoredata_addToScore", 1);
				
			Messenger<GameObject>.Invoke("OnGoalScored", other.gameObject);
			Messenger<GameObject>.Invoke("SwitchGoals", gameObject);
			CollisionResolver.Instance.ClearAllEnemies();
		}
		
	}
}
