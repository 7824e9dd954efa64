/*
 * Spawns shockwave effects: one at this object's position for each added combo link unless
 * disableShockwaveOnPlayer is set, and one wherever a "CreateShockwave" message points. Listeners
 * are added in OnEnable and removed in OnDisable, so a disabled object gets no messages.
 */
using UnityEngine;

public class ComboPlayerHighlight : MonoBehaviour {

	public GameObject shockwavePrefab;
	
	public bool disableShockwaveOnPlayer = false;
	
    private void Start() {
    }

	void OnEnable()
	{
		Messenger.AddListener("comboEnded", OnComboEnded);
		Messenger.AddListener("comboStarted", OnComboStarted);
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnChainLinkAdded);
		Messenger<Vector3>.AddListener("CreateShockwave", ShowShockwave);
	}
	
	void OnDisable()
	{
		Messenger<Vector3>.RemoveListener("CreateShockwave", ShowShockwave);
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnChainLinkAdded);
		Messenger.RemoveListener("comboEnded", OnComboEnded);
		Messenger.RemoveListener("comboStarted", OnComboStarted);
	}
	
	void OnComboStarted()
	{
	}
	
	void OnComboEnded()
	{
	}
	
	void OnChainLinkAdded(ComboChainLink link)
	{		
		if(!disableShockwaveOnPlayer)
			Instantiate (shockwavePrefab, gameObject.transform.position, Quaternion.identity);			
	}
	
	void ShowShockwave(Vector3 pos)
	{
		// This path ignores disableShockwaveOnPlayer.
		Instantiate (shockwavePrefab, pos, Quaternion.identity);
	}
	
	private void Update() {
	}
}
