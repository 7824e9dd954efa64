using UnityEngine;

// The atomic shield weapon (its object is tagged "dotcostume"): follows the player for shieldTime seconds
// while SHIELD_COUNT tells the dots to wander harmlessly, then takes its costume off and reports
// weaponFinished.
public class AtomicShield : MonoBehaviour
{
	public static int SHIELD_COUNT = 0;

	[HideInInspector]
	public PlayerControl followTarget;
	public float shieldTime = 10.0f;

	float shieldTimeLeft;
	float zOffset;

	void Start()
	{
		shieldTimeLeft = shieldTime;
		zOffset = transform.position.z;
		SHIELD_COUNT++;
		Follow();
	}

	// A second pick-up refills the time.
	public void ExtendTime()
	{
		shieldTimeLeft = shieldTime;
	}

	void Update()
	{
		Follow();
		shieldTimeLeft -= TimeManager.deltaTime;
		if (shieldTimeLeft <= 0f)
			End(true);
	}

	void Follow()
	{
		if (followTarget == null)
			return;
		Vector3 pos = followTarget.transform.position;
		pos.z = zOffset;
		transform.position = pos;
	}

	void End(bool showDeath)
	{
		SHIELD_COUNT = Mathf.Max(0, SHIELD_COUNT - 1);
		enabled = false;
		Messenger<GameObject>.Invoke("weaponFinished", gameObject);
		BroadcastMessage(showDeath ? "RemoveCostume" : "CleanUpCostume", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}

	public static void CleanUpAtomicShields()
	{
		foreach (GameObject shield in GameObject.FindGameObjectsWithTag("dotcostume"))
		{
			AtomicShield s = shield.GetComponent<AtomicShield>();
			if (s != null && s.enabled)
				s.End(false);
		}
	}
}
