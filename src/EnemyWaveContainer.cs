using UnityEngine;

public class EnemyWaveContainer : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
		// persist children
		gameObject.transform.DetachChildren();
		
		// destroy self
		Destroy(gameObject);
	}
	
	void Update ()
	{
	
	}
}
