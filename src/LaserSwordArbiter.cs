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
		// Destroy disables the object later, so this instance is still counted here; a count of 1
		// means no other laser needs the hum, music layer or filter.
		if(_lasers == 1)
		{
			Fabric.EventManager.Instance.PostEvent("weapon/dual_laser_hum", Fabric.EventAction.StopSound, gameObject);			
			Fabric.EventManager.Instance.SetParameter("music/all_themes", "DualLasersVolume", 0.0f, null);
			CinematicFilter.SetCinematicFilter(false);
		}
		// A cancel message can call CleanUp in the same frame as Update's timeout, so this may run
		// twice for one object.
		Messenger<GameObject>.Invoke("weaponFinished", gameObject);
		Destroy(gameObject);		
	}
}
