using UnityEngine;


/// <summary>
/// used to reset a UIPanel's clipping when using ngui navigation library.
/// </summary>

[RequireComponent(typeof(UIPanel))]
public class HoldUIPanelClipping : MonoBehaviour
{
	UIPanel _panel;
	Vector4 _clipRange;

	void Awake() {
		_panel = GetComponent<UIPanel>();
		// Captured once in Awake, before anything else can alter it.
		_clipRange = _panel.clipRange;
	}

	void OnEnable() {
		// Reapplied on every enable, undoing clip changes made while the panel was away.
		_panel.clipRange = _clipRange;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
