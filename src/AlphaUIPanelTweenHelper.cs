/*
 * Fades the UIPanel on this object once, at start: iTween runs a value from fromAlpha to toAlpha
 * after delay, and each step calls UpdateAlpha, which writes it to the panel.
 */
using UnityEngine;

public class AlphaUIPanelTweenHelper : MonoBehaviour {
	public float toAlpha = 1.0f;
	public float fromAlpha = 0.0f;
	public float time = 1.0f;
	public float delay = 0.0f;
	public bool initializeAtFromAlpha = true;
	public iTween.EaseType easeType = iTween.EaseType.easeInCubic;
	
	private UIPanel _panel;
	
	// Use this for initialization
	void Start () {
		_panel = gameObject.GetComponent<UIPanel>();
		// When false, the panel shows its own alpha until the delay ends.
		if (initializeAtFromAlpha) 
		{
			_panel.alpha = fromAlpha;
		}
		iTween.ValueTo(gameObject, iTween.Hash("time", time, "easetype", easeType, "delay", delay, "from", fromAlpha, "to", toAlpha, "onupdatetarget", gameObject, "onupdate", "UpdateAlpha"));			
	}
	
	void UpdateAlpha(float val)
	{
		_panel.alpha = val;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
