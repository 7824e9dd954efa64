using UnityEngine;

[RequireComponent (typeof(StickyShield))]
public class StickyShieldDestroyer : MonoBehaviour
{
    StickyShield _shield;

	// Use this for initialization
	void Start ()
    {
        _shield = GetComponent<StickyShield>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Runs once on the first frame, then disables itself.
        _shield.KillAllEnemies();
        _shield.PushEnemies();
        enabled = false;
	}
}
