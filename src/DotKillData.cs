using UnityEngine;

/// <summary>
/// Carries per-enemy kill settings: the death prefab name, the counter to credit and a z offset.
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Weapons/Dot Kill Data")]
public class DotKillData : MonoBehaviour
{
	public string dotDeathPrefabName;
	public KillCounter killCounter;
	public float zOffset;
	private KillCounter _assignedCounter;

	void Awake () {
		_assignedCounter = killCounter;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
		// A reused object goes back to its own assigned counter, not the one its last user handed it.
		killCounter = _assignedCounter;
	}
}
