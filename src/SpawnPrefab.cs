using UnityEngine;

public class SpawnPrefab : MonoBehaviour 
{
	[Tooltip("prefab to spawn on top of this gameobject")]
	public GameObject prefab;
	
	[Tooltip("if true, will spawn it as a child of this game object at the prefab's localPosition with 0 rotation")]
	public bool spawnAsChild;
	
	public bool inheritParentsRotation;
	
	void Start ()   
	{
		// spawn game object
		GameObject go = Instantiate( prefab, gameObject.transform.position, Quaternion.identity ) as GameObject;
			

		if (spawnAsChild)
		{
			go.transform.parent = gameObject.transform;
			// translate in transform to match parent
			go.transform.localPosition = prefab.transform.localPosition;
			
			// match rotation
			// but only if it inherits rotation
			if (inheritParentsRotation) 
			{
				// Only applied for children; an unparented copy keeps identity rotation from
				// Instantiate.
				go.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	void Update ()
	{
	
	}
}
