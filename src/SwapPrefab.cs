/*
 * On its first Update, replaces targetLiveObject with an instance of prefabToSwap at the same
 * position, rotation and parent, then destroys the original and disables itself so the swap
 * happens once.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss Deaths/Prefab Swapper")]
public class SwapPrefab : MonoBehaviour 
{
	public GameObject prefabToSwap;
	public GameObject targetLiveObject;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		var swap = Instantiate(prefabToSwap, targetLiveObject.transform.position, targetLiveObject.transform.rotation) as GameObject;
		swap.transform.parent = targetLiveObject.transform.parent;
		Destroy(targetLiveObject);
		this.enabled = false;
	}
}
