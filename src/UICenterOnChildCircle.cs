using UnityEngine;

/// <summary>
/// The main menu's carousel: its children sit on a circle round this object, and centring one turns
/// the circle about z until that child is at the front (straight below the centre), in turnTime seconds.
/// </summary>
public class UICenterOnChildCircle : UICenterOnChild
{
	public float turnTime = 0.3f;

	GameObject _centered;
	float _angle;
	float _from;
	float _to;
	float _timeLeft;
	IndependentTimeScale _timeScaler;

	public new GameObject centeredObject
	{
		get { return _centered; }
	}

	void Awake()
	{
		_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
		_angle = _to = transform.localEulerAngles.z;
	}

	// Like UICenterOnChild, centres on the child nearest the front when enabled.
	void OnEnable()
	{
		Transform best = null;
		float bestTurn = 360f;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float turn = Mathf.Abs(TurnTo(t));
			if (turn < bestTurn) { bestTurn = turn; best = t; }
		}
		if (best != null) CenterTo(best);
	}

	// Degrees to turn the circle so that target comes to the front.
	float TurnTo(Transform target)
	{
		Vector3 d = transform.parent == null ? target.position - transform.position
			: transform.parent.InverseTransformPoint(target.position) - transform.localPosition;
		return Mathf.DeltaAngle(Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg, -90f);
	}

	public override void CenterTo(Transform target)
	{
		if (target == null) return;
		_from = _angle;
		_to = _angle + TurnTo(target);
		_timeLeft = turnTime;
		_centered = target.gameObject;
		if (turnTime <= 0f) Turn(1f);
	}

	void Update()
	{
		if (_timeLeft <= 0f) return;
		_timeLeft -= _timeScaler.realTimeDelta;
		Turn(_timeLeft <= 0f ? 1f : 1f - _timeLeft / turnTime);
	}

	void Turn(float progress)
	{
		_angle = Mathf.Lerp(_from, _to, progress * progress * (3f - 2f * progress));
		transform.localRotation = Quaternion.Euler(0f, 0f, _angle);
	}
}
