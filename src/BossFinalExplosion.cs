/*
 * Spawns one explosion at the target's position and under its parent, then disables itself.
 * Position and parent are read in Start, so the first Update uses those values even if the target
 * has moved since.
 */
using UnityEngine;

[AddComponentMenu ("SYVEVO/Tilt to Live 2/Boss Deaths/Boss Final Explosion")]
public class BossFinalExplosion : MonoBehaviour {

	public GameObject explosionPrefab;
	public GameObject targetSpawnObject;
	
	private Vector3 pos;
	private Transform parentTrans;
	
	void Start () {
		pos = targetSpawnObject.transform.position;
		parentTrans = targetSpawnObject.transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject explosion = Instantiate(explosionPrefab, pos, Quaternion.identity) as GameObject;
		explosion.transform.parent = parentTrans;
		enabled = false;
	}
}
