using UnityEngine;

/// <summary>
/// Overrides Fabric's own timer
/// </summary>
public class AudioCustomTimer : MonoBehaviour, Fabric.ICustomTimer 
{

	#region unity passthroughs
	
	/// <summary>
	/// This registers with the manager instance in Start, so the manager must exist by then.
	/// </summary>
	void Start () 
	{
		// Required to register a custom ICustomTimer implemented class
		Fabric.FabricManager.Instance.RegisterCustomTimer(this);
	}
	
	#endregion

	#region public interface
	
	/// <summary>
	/// Real time ignores Time.timeScale, so Fabric's timing keeps running while the game is slowed
	/// or paused.
	/// </summary>
	public float Get()
	{
		return Time.realtimeSinceStartup;
	}
	
	#endregion
}
