using UnityEngine;

/// <summary>
/// Plays the dual laser sounds and music for timeLeft seconds. Shared audio and filter state is
/// torn down only by the last live instance.
/// </summary>
public class LaserSwordArbiter : MonoBehaviour {

	public float timeLeft = 1;
	/// <summary>
	/// A count of live instances shared by all lasers, raised in Start and lowered in OnDisable.
	/// </summary>
	private static int _lasers = 0;
	
	private void Start () {
		Fabric.EventManager.Instance.PostEvent("weapon/dual_laser_activate", Fabric.EventAction.PlaySound, gameObject);
		Fabric.EventManager.Instance.PostEvent("weapon/dual_laser_hum", Fabric.EventAction.PlaySound, gameObject);
		
		CinematicFilter.SetCinematicFilter(true);
		Fabric.EventManager.Instance.SetParameter("music/all_themes", "DualLasersVolume", 1.0f, null);
		Fabric.EventManager.Instance.PostEvent("music/dual_lasers", Fabric.EventAction.PlaySound, gameObject);
		_lasers++;
	}

	void OnEnable()
	{
		Messenger.AddListener("cancelAllDualLasers", OnEarlyCancel);		
	}
	
	void OnDisable()
	{
		_lasers--;
		Messenger.RemoveListener("cancelAllDualLasers", OnEarlyCancel);		
	}
	
	void OnEarlyCancel()
	{
		timeLeft = 0.0f;
		CleanUp();
	}
	
	private void Update () {
		timeLeft -= Time.deltaTime;
		if(timeLeft <= 0) {
			
			// Sound
			CleanUp();
		}
	}
	
	private void CleanUp()
	{
		// Disabling uncounts this instance at once and stops its Update and cancel listener, so this
		// runs once a laser; a count of 0 means no other laser needs the hum, music layer or filter.
		enabled = false;
		if(_lasers == 0)
		{
			Fabric.EventManager.Instance.PostEvent("weapon/dual_laser_hum", Fabric.EventAction.StopSound, gameObject);			
			Fabric.EventManager.Instance.SetParameter("music/all_themes", "DualLasersVolume", 0.0f, null);
			CinematicFilter.SetCinematicFilter(false);
		}
		Messenger<GameObject>.Invoke("weaponFinished", gameObject);
		Destroy(gameObject);		
	}
}
