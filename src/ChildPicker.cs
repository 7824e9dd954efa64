/*
 * Enables a random number of this object's direct children once at start, picking each without
 * repeats from a snapshot list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChildPicker : MonoBehaviour 
{
	public int minChildren;
	public int maxChildren;

	// Use this for initialization
	void Start () 
	{
		// Integer Random.Range excludes its max, so +1 makes maxChildren reachable: min 1, max 3
		// gives 1–3.
		int numToEnable = Random.Range(minChildren, maxChildren+1);

		Transform trans = this.transform;
		List<GameObject> children = new List<GameObject>();
		for(int i = 0; i < trans.childCount; i++)
		{
			children.Add(trans.GetChild(i).gameObject);
		}

		for(int i = 0; i < numToEnable; i++)
		{
			GameObject child = children[Random.Range(0,children.Count)];
			children.Remove(child);
			child.SetActive(true);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
