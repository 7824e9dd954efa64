/*
 * Ties a beam's origin and impact sprites to the beam's lifetime: they show, hide and are
 * destroyed along with it.
 */
using UnityEngine;

public class EnemyLaserBeamHelper : MonoBehaviour {
	
	public GameObject originSprite;
	public GameObject beamSprite;
	public GameObject impactSprite;
	
	void Start() {
	}
	
	void OnEnable() {
		originSprite.SetActive(true);
		impactSprite.SetActive(true);
	}
	
	void OnDisable() {
		originSprite.SetActive(false);
		impactSprite.SetActive(false);
	}
	
	void OnDestroy() {
		Destroy(originSprite);
		Destroy(impactSprite);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PositionImpactSprite(Vector3 pos) {
		impactSprite.transform.position = pos;
	}
	
	public void SetupBeamSprites() {
		// After this, both sprites move with the beam's parent rather than with the parent they
		// had before.
		originSprite.transform.parent = gameObject.transform.parent;
		impactSprite.transform.parent = gameObject.transform.parent;
	}
}
