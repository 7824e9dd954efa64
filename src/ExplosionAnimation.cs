/*
 * Plays a nuke-style blast: it grows in, spins while a timer runs, then shrinks out, leaving a
 * scorch mark when the shrink starts and smoke curls when it ends. On devices not flagged for low
 * shader graphics it also drives a camera animation and sun shafts centred on the blast, and
 * switches the shafts off after the shrink. The screen shake and weaponFinished go out through
 * Messenger.
 */
using UnityEngine;

public class ExplosionAnimation : MonoBehaviour {
	public GameObject scorchPrefab;
	public GameObject smokeCurlPrefab;
	public float scorchzOffset;
	public float spinSpeed;
	public float timeToLive;
	public string dotDeathPrefabName = "DotDeath";
	public float shakeAmount;
	public float shakeTime;
	
	
	private float angle;
	private SunShafts ss;
	private bool _finished;
	
	// Use this for initialization
	void Start () {
		_finished = false;
		// Starting from zero scale lets the tween grow it to full size over 1.5 seconds.
		gameObject.transform.localScale = Vector3.zero;

	 	Go.to(transform, 1.5f, new GoTweenConfig().scale(Vector3.one, false).setEaseType(GoEaseType.ExpoOut));

		if( DeviceInfo.IsLowShaderGraphics == false )
		{
			Camera.main.GetComponent<Animation>().Play("BlindingNukeAnimation");
			Camera.main.GetComponent<SunShafts>().sunTransform = gameObject.transform;
			Camera.main.GetComponent<SunShafts>().enabled = true;
		}

		// Shake whole screen
		Messenger<float, float, int>.Invoke("camShake", shakeAmount, shakeTime, LayerMask.NameToLayer("Default"));
	}
	
	// Update is called once per frame
	void Update () {
		angle += spinSpeed * TimeManager.deltaTime;
		gameObject.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		timeToLive -= TimeManager.deltaTime;
		// _finished makes the shrink tween and scorch start once, though the timer check stays
		// true on later frames.
		if(timeToLive <= 0 && _finished == false)
		{
			_finished = true;

		 	Go.to(transform, 0.5f, new GoTweenConfig().scale(Vector3.zero, false).setEaseType(GoEaseType.BackIn).onComplete(FinishedShrink));

			timeToLive = 0.0f;	
			ShowScorch();
		}
	}
	
	void FinishedShrink( AbstractGoTween tween )
	{
		if( DeviceInfo.IsLowShaderGraphics == false )
		{
			Camera.main.GetComponent<SunShafts>().enabled = false;
		}

		FinishWeapon();
		ShowSmokeCurls();
		Destroy(gameObject);
	}
	
	void FinishWeapon()
	{
		Messenger<GameObject>.Invoke("weaponFinished", gameObject);
	}
	
	void ShowScorch()
	{
		GameObject scorchObj = Instantiate(scorchPrefab) as GameObject;
		Vector3 explosionPos = gameObject.transform.position;
		Vector3 v = scorchObj.transform.position;
		v.x = explosionPos.x;
		v.y = explosionPos.y;
		// The scorch keeps its prefab's z plus scorchzOffset, while x and y follow the blast.
		v.z += scorchzOffset;
		scorchObj.transform.position = v;
	}
	void ShowSmokeCurls()
	{
		GameObject smokeObj = Instantiate(smokeCurlPrefab) as GameObject;
		Vector3 explosionPos = gameObject.transform.position;
		Vector3 v = smokeObj.transform.position;
		v.x = explosionPos.x;
		v.y = explosionPos.y;
		v.z += scorchzOffset;
		smokeObj.transform.position = v;
	}
}
