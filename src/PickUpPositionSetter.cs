using UnityEngine;
using System.Collections.Generic;

public class PickUpPositionSetter : MonoBehaviour {
	
	public List<GameObject> positions;
		
	void OnEnable() {
		Messenger<GameObject>.AddListener("pickUp_created", OnPickUpSpawned);
	}
	
	void OnDisable() {
		//remove delegates from mesage system
		Messenger<GameObject>.RemoveListener("pickUp_created", OnPickUpSpawned);
	}
	
	void OnPickUpSpawned(GameObject obj){
		if(positions.Count > 0){
		
			GameObject pos = positions[0];
			// Positions are used in list order, and each marker is destroyed after use.
			positions.Remove(pos);
			
			obj.transform.position = pos.transform.position;
			Destroy(pos);
			if(positions.Count == 0){
				// Once every marker is used the component disables itself, which removes the
				// listener through OnDisable.
				enabled = false;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
