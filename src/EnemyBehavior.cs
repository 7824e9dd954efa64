using UnityEngine;

public class EnemyBehavior : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only this component is toggled; colliders and other behaviours stay as they are.
	/// </summary>
	public void EnableEnemyBehaviors(bool _enabled)
	{
		enabled = _enabled;
	}
}
