using UnityEngine;
using System.Collections.Generic;

// Keeps inactive copies of its prefabs, by prefab name, for reuse instead of Instantiate and Destroy.
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;

	public GameObject[] objectPrefabs;
	// Copies made at start for each prefab (same order); a missing entry uses defaultBufferAmount.
	public int[] amountToBuffer;
	public int defaultBufferAmount = 3;

	List<GameObject>[] pooledObjects;
	GameObject containerObject;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	void Start()
	{
		Init();
	}

	void Init()
	{
		if (pooledObjects != null)
			return;
		containerObject = new GameObject("ObjectPool");
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		for (int i = 0; i < objectPrefabs.Length; i++)
		{
			pooledObjects[i] = new List<GameObject>();
			int n = amountToBuffer != null && i < amountToBuffer.Length ? amountToBuffer[i] : defaultBufferAmount;
			for (int k = 0; k < n; k++)
				PoolObject(Make(i));
		}
	}

	GameObject Make(int i)
	{
		GameObject o = (GameObject)Instantiate(objectPrefabs[i]);
		o.name = objectPrefabs[i].name;
		return o;
	}

	int IndexOf(string objectType)
	{
		for (int i = 0; i < objectPrefabs.Length; i++)
			if (objectPrefabs[i] != null && objectPrefabs[i].name == objectType)
				return i;
		return -1;
	}

	// A pooled copy, active and unparented; with none left a new one unless onlyPooled; null for an unknown type.
	public GameObject GetObjectForType(string objectType, bool onlyPooled = false)
	{
		Init();
		int i = IndexOf(objectType);
		if (i < 0)
			return null;
		List<GameObject> list = pooledObjects[i];
		if (list.Count > 0)
		{
			GameObject o = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			o.transform.parent = null;
			o.SetActive(true);
			return o;
		}
		return onlyPooled ? null : Make(i);
	}

	// Deactivates the object and keeps it for reuse; false when no prefab has its name.
	public bool PoolObject(GameObject obj)
	{
		Init();
		int i = IndexOf(obj.name);
		if (i < 0)
			return false;
		obj.SetActive(false);
		obj.transform.parent = containerObject.transform;
		if (!pooledObjects[i].Contains(obj))
			pooledObjects[i].Add(obj);
		return true;
	}

	public bool ObjectAlreadyPooled(GameObject obj)
	{
		Init();
		int i = IndexOf(obj.name);
		return i >= 0 && pooledObjects[i].Contains(obj);
	}
}
