using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss Deaths/White Flash Trigger")]
public class WhiteFlashTrigger : MonoBehaviour 
{
	public float alpha;
	
	// Use this for initialization
	void Start () 
	{
		// The clamp happens once in Start, so changing alpha later at runtime skips it.
		alpha = Mathf.Clamp(alpha, 0f, 1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Flashes once on the first frame enabled, then disables itself; re-enabling flashes
		// again.
		Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(alpha);
        this.enabled = false;
	}
}
