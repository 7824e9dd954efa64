/*
 * On Start, optionally snaps the object to fromScale, then gives iTween one scale tween to toScale
 * with the configured time, delay and ease type.
 */
using UnityEngine;

public class ScaleiTweenHelper : MonoBehaviour {

	public float delay;
	
	public Vector3 fromScale = Vector3.one;
	public Vector3 toScale = Vector3.one;
	
	public iTween.EaseType easeType = iTween.EaseType.easeOutCubic;
	
	public bool initialzeAtFromScale = true;

	public float time = 1.0f;
	
	// Use this for initialization
	void Start () {
		if(initialzeAtFromScale){
			gameObject.transform.localScale = fromScale;
		}
		iTween.ScaleTo(gameObject, iTween.Hash("time", time, "delay", delay, "easetype", easeType, "scale", toScale));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
