using UnityEngine;

[RequireComponent(typeof(UIScrollBar))]
public class AutoScroller : MonoBehaviour {
	
	public float scrollSpeed;
	
	private UIScrollBar _bar = null;
	
	// Use this for initialization
	void Start () {
		_bar = gameObject.GetComponent<UIScrollBar>();
	}
	
	// Update is called once per frame
	void Update () {
		// scrollValue is clamped by NGUI, so the scroller stops itself once it reaches the end; a
		// speed of zero never stops.
		_bar.scrollValue += scrollSpeed;
		if ( _bar.scrollValue >= 1.0f ) {
            this.enabled = false;
		}
	}
}
