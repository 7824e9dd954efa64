using UnityEngine;

/// <summary>
/// Names the level that a carousel item stands for.
/// </summary>
public class LevelSelectTag : MonoBehaviour {
	public string levelName;


	// Use this for initialization
	void Start () { 
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
