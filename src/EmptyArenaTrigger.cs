using UnityEngine;

public class EmptyArenaTrigger : MonoBehaviour {
	
	public GameObject dudPrefab;
	public GameObject tutorial;
	public GameObject endTutorial;
	
	private bool _triggered;
	private PlayerControl _player;
	
	//listen for when a bomb gets defeated, then end the tutorial
	void Awake(){
		Messenger.AddListener("dotBombDefeated", OnDefeatedBomb);
	}
	
	void OnDestroy(){
		//remove delegates from mesage system
		Messenger.RemoveListener("dotBombDefeated", OnDefeatedBomb);
	}
	
	// Use this for initialization
	void Start () {
		_triggered = false;
		_player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame; _triggered makes the dud spawn and tutorial happen only once.
		int numEnemies = CollisionResolver.Instance.allEnemies.Length;
		
		//if no enemies left...
		if(numEnemies == 0 && !_triggered && _player.IsAlive()){
			_triggered = true;
			Instantiate(dudPrefab);
			// The tutorial is shown 3 seconds after the dud appears.
			Invoke("TurnOnTut", 3f);
		}
	}
	
	private void OnDefeatedBomb(){
		//end tutorial
		
		//mark tut as complete for saving
		PlayerPrefs.SetInt("tutcomplete", 1);
		
		Invoke("EndTut", 1f);
	}
	
	private void EndTut(){
		endTutorial.SetActive(true);
		// Destroying this object also runs OnDestroy, which unregisters the listener.
		Destroy(this.gameObject);
	}
		
	private void TurnOnTut(){
		tutorial.SetActive(true);
	}
}
