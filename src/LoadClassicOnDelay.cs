/*
 * After the inspector-set delay, loads the classic scene, picking the old-school variant when the
 * preference asks for it.
 */
using UnityEngine;

public class LoadClassicOnDelay : MonoBehaviour {

	public float delay;
	
	// Use this for initialization
	void Start () {
		Invoke("LoadClassic", delay);
	}
	
	private void LoadClassic(){
		
		if(Preferences.IsClassicOldSchool()){
			LoadScreenLogic.LoadLevel("Classic_oldschool", true);
		}else{
			LoadScreenLogic.LoadLevel("Classic", true);
		}
	}
}
