using UnityEngine;

// On the main camera: eases toward the player, or for a while toward an object FocusOnObject names,
// keeping the view inside the world boundary. It moves by the change of its own rest point, so offsets
// others add (a shake) are kept.
[RequireComponent(typeof(Camera))]
public class CameraFollowPlayer : MonoBehaviour
{
	[Range(0.0f, 1.0f)]
	public float dampening = 0.1f;
	// Counts the focus time in real time and keeps following while game time is stopped.
	public bool ignoreTimeScale;

	Transform player;
	Transform focus;
	float focusTimeLeft;
	float lastRealTime;
	Vector3 rest;
	WorldBoundary bounds;
	Camera cam;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		GameObject b = GameObject.FindGameObjectWithTag("worldBounds");
		if (b != null)
			bounds = b.GetComponent<WorldBoundary>();
		cam = GetComponent<Camera>();
		rest = transform.position;
		lastRealTime = Time.realtimeSinceStartup;
	}

	public void FocusOnObject(GameObject target, float time)
	{
		focus = target.transform;
		focusTimeLeft = time;
	}

	void LateUpdate()
	{
		float now = Time.realtimeSinceStartup;
		float dt = ignoreTimeScale ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		if (focus != null && (focusTimeLeft -= dt) <= 0f)
			focus = null;
		Transform t = focus != null ? focus : player;
		if (t == null || dt <= 0f)
			return;
		Vector3 goal = t.position;
		if (bounds != null)
		{
			float h = cam.orthographicSize;
			goal.x = Fit(goal.x, bounds.Left, bounds.Right, h * cam.aspect);
			goal.y = Fit(goal.y, bounds.Bottom, bounds.Top, h);
		}
		goal.z = rest.z;
		Vector3 next = Vector3.Lerp(rest, goal, dampening);
		transform.position += next - rest;
		rest = next;
	}

	// Centred when the world is no wider than the view.
	static float Fit(float v, float lo, float hi, float half)
	{
		return hi - lo <= 2f * half ? (lo + hi) * 0.5f : Mathf.Clamp(v, lo + half, hi - half);
	}
}
