using UnityEngine;

/// <summary>
/// Fix for fabric audio sources not pausing on platforms other than windows
/// </summary>
public class AudioMuteBugFix : MonoBehaviour 
{
	#region unity passthroughs 

	void Start () { }
	
	void Update () { }

	void OnApplicationPause (bool paused)
	{
		// The true flag includes inactive children, so sources under disabled objects are paused
		// and resumed too.
		Fabric.AudioComponent[] audioComps = gameObject.GetComponentsInChildren<Fabric.AudioComponent>(true);

		foreach(Fabric.AudioComponent audioComp in audioComps)
		{
			audioComp.Pause(paused);
		}
	} 

	#endregion
}
