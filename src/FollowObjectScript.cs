using UnityEngine;

// Keeps its object on the target's position; added at run time.
public class FollowObjectScript : MonoBehaviour
{
	public GameObject target;

	void LateUpdate()
	{
		if (target != null) transform.position = target.transform.position;
	}
}
