using UnityEngine;

public class ItemTypFinderAndFollower : MonoBehaviour {
	
	public string itemType;
	
	GameObject _pickUp;
	
	// Use this for initialization
	void Start () {
		// Only the first object found with this tag is followed; it must exist when Start runs.
		_pickUp = GameObject.FindGameObjectWithTag(itemType);
		FollowObjectScript follow = this.gameObject.AddComponent<FollowObjectScript>();
		follow.target = _pickUp;
		
		Camera.main.GetComponent<CameraFollowPlayer>().FocusOnObject(_pickUp, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
