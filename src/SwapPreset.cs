/*
 * At Start, switches Fabric's dynamic mixer from preset from to preset to.
 */
using UnityEngine;

public class SwapPreset : MonoBehaviour 
{
	public string from;
	public string to;
	#region unity passthroughs

	void Start () 
	{
		Fabric.GetDynamicMixer.Instance().SwitchPreset(from, to);
	}
	
	void Update () 
	{
	}

	#endregion
}
