/*
 * Moves the intro object along an iTween path by the fraction in deltaTime, and can attach a
 * particle effect to that object.
 */
using UnityEngine;

public class PlayerIntro : MonoBehaviour
{
	public float deltaTime;
	public GameObject playerIntroObject;
	public iTweenPath playerPath;
	public GameObject particlePrefab;
	[HideInInspector]
	public bool _editorInitialized ;
	private float prevValue;
	
	void Start()
	{
		
	}
	
	void OnDrawGizmos()
	{
	}
	
	
	void Update()
	{
		// Repositions only when deltaTime has changed; prevValue starts at 0, so a value of 0
		// alone never moves it.
		if(prevValue != deltaTime)
		{
			iTween.PutOnPath(playerIntroObject, playerPath.nodes.ToArray(), deltaTime);
			prevValue = deltaTime;
		}
	}

	public void SpawnSkidTrails() {
		GameObject o = Instantiate(particlePrefab, Vector3.zero, Quaternion.identity) as GameObject;
		o.transform.parent = playerIntroObject.transform;
		o.transform.localPosition = Vector3.zero;
	}
}
