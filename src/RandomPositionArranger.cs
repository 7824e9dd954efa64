/*
 * On its first Update, moves each target to a random point inside the WorldBoundary tagged
 * worldBounds. It then disables itself, so the arrangement happens once per enable.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomPositionArranger : MonoBehaviour
{
    public List<GameObject> targets;

	// Use this for initialization
	void Start () {

	}

    private void ArrangeObjects()
    {
        WorldBoundary boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();

        foreach(GameObject go in targets)
        {
            Vector3 pos = boundary.GetRandomPositionInBoundary();
            go.transform.position = pos;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        ArrangeObjects();
        enabled = false;
	}
}
