// Stand-in for NGUI's buttons, camera, checkbox, slider, scroll bar and centring: values that notify their receivers.
using UnityEngine;

public class UIButtonColor : MonoBehaviour { }

public class UIButton : UIButtonColor
{
	[SerializeField] bool mEnabled = true;

	// A disabled button's collider is off, so it takes no taps.
	public bool isEnabled
	{
		get { return mEnabled; }
		set { mEnabled = value; Collider c = collider; if (c != null) c.enabled = value; }
	}
}

public class UICamera : MonoBehaviour
{
	// No pointer hovers in the host, so nothing is highlighted.
	public static bool IsHighlighted(GameObject go) { return false; }
}

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	// Checkboxes under one root form a radio group: checking one unchecks the others, and a tap cannot uncheck.
	public Transform radioButtonRoot;
	bool mChecked = true;
	bool mStarted;

	public bool isChecked { get { return mChecked; } set { if (radioButtonRoot == null || value || !mStarted) Set(value); } }

	void Start()
	{
		mStarted = true;
		mChecked = !startsChecked;
		Set(startsChecked);
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }

	// Before Start only the starting state changes; afterwards a change sends functionName(bool) to the receiver.
	void Set(bool state)
	{
		if (!mStarted) { mChecked = startsChecked = state; return; }
		if (mChecked == state) return;
		mChecked = state;
		if (radioButtonRoot != null && state)
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				if (other != this && other.radioButtonRoot == radioButtonRoot) other.Set(false);
		GameObject r = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) r.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class UISlider : IgnoreTimeScale
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	[SerializeField] float mValue = 1f;

	// 0..1; a change sends functionName(float) to eventReceiver.
	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mValue;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UICenterOnChild : MonoBehaviour
{
	GameObject mCentered;

	public GameObject centeredObject { get { return mCentered; } }

	// Like NGUI, centre on the child nearest the panel's centre when enabled.
	void OnEnable()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		Vector3 centre = panel != null ? panel.transform.TransformPoint(new Vector3(panel.clipRange.x, panel.clipRange.y, 0f)) : transform.position;
		Transform best = null;
		float bestDist = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - centre).sqrMagnitude;
			if (d < bestDist) { bestDist = d; best = t; }
		}
		if (best != null) CenterTo(best);
	}

	// Moves the panel so that target sits at its clip centre; the clip window moves the other way, so it stays put on screen.
	public virtual void CenterTo(Transform target)
	{
		if (target == null) return;
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel != null)
		{
			Transform pt = panel.transform;
			Vector3 p = pt.InverseTransformPoint(target.position);
			Vector4 clip = panel.clipRange;
			Vector3 offset = new Vector3(p.x - clip.x, p.y - clip.y, 0f);
			pt.localPosition -= Vector3.Scale(offset, pt.localScale);
			clip.x += offset.x;
			clip.y += offset.y;
			panel.clipRange = clip;
		}
		mCentered = target.gameObject;
	}
}
