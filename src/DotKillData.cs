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
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
		// Clearing the counter on disable means a reused object starts with no owner until one is
		// assigned again.
		killCounter = null;
	}
}
