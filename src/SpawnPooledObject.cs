using UnityEngine;

public class SpawnPooledObject : MonoBehaviour 
{
	[Tooltip("name of prefab in objectpooler")]
	public string prefabName;

	[Tooltip("if true, will spawn it as a child of this game object at  (0,0,0) with 0 rotation")]
	public bool spawnAsChild;

	[Tooltip("sets local rotation to 0,0,0 as child. Otherwise sets it to (0,0,0) in global space")]
	public bool inheritParentsRotation;
	
	void Start ()   
	{
		// fetch prefab
		GameObject go = ObjectPool.instance.GetObjectForType( prefabName, false );
		if (go != null)
		{
			// A null from the pool means nothing spawns.
			if (spawnAsChild) go.transform.parent = gameObject.transform;
			// translate in transform to match parent
			go.transform.position = gameObject.transform.position;
			
			// match rotation
			// but only if it inherits rotation
			if (inheritParentsRotation) 
			{
				// Without this the object keeps whatever rotation it had in the pool.
				go.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	void Update ()
	{
	
	}
}
