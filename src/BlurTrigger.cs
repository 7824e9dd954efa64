/*
 * Fades a blur overlay in and out by animating only the alpha of a mesh material's colour while a
 * separate blur camera object is active. BlurOn activates the camera and tweens alpha from 0 to 1
 * over half a second. BlurOff tweens it from 1 to 0 over one second, then FinishBlurOff
 * deactivates the camera. The static helpers reach the instance on the object tagged MainCamera.
 */
using UnityEngine;

public class BlurTrigger : MonoBehaviour {

	public GameObject blurCamera = null;
	
	public MeshRenderer blurMesh = null;
	
	private Color _color;
	
	// Use this for initialization
	void Start () {
		_color = new Color( 0.0f, 0.0f, 0.0f, 1.0f );
		
		UpdateBlur(0.0f);
		
		FinishBlurOff();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BlurOn() {
		
		// The activeInHierarchy check means a second BlurOn while the camera is already active
		// does not restart the fade.
		if ( !blurCamera.activeInHierarchy ) {
			blurCamera.SetActive(true);
			
			UpdateBlur(0.0f);
			
			// ignoretimescale lets the fade run even when game time is scaled to zero.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "UpdateBlur", "onupdatetarget", gameObject, "ignoretimescale", true));
		}
	}
	
	public void BlurOff() {
		
		if ( blurCamera.activeInHierarchy ) {
			UpdateBlur(1.0f);
		
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1, "onupdate", "UpdateBlur", "onupdatetarget", gameObject, "oncomplete", "FinishBlurOff", "oncompletetarget", gameObject, "ignoretimescale", true));	
		}
	}
	
	public void UpdateBlur( float val ) {
		_color.a = val;
		blurMesh.material.color = _color;
	}
	
	public void FinishBlurOff() {
		blurCamera.SetActive(false);
	}
	
	public static void TriggerCamBlurOn () {
		BlurTrigger bl = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<BlurTrigger>();
		bl.BlurOn ();
	}
	
	public static void TriggerCamBlurOff () {
		BlurTrigger bl = GameObject.FindGameObjectWithTag( "MainCamera" ).GetComponent<BlurTrigger>();
		bl.BlurOff ();
	}
}
