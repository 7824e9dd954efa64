using UnityEngine;

// One snake's path: the points its dots follow, from the start to the end.
public class SnakePath
{
	public Vector3[] path;
}
