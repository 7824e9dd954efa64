using UnityEngine;
using Fabric;

public class SFXTest : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	
	void OnGUI()
	{
		GUILayout.BeginVertical();
		// Both buttons switch between the same two mixer presets, in opposite directions.
		if(GUILayout.Button("Classic"))
		{
			Fabric.GetDynamicMixer.Instance().SwitchPreset("ThemeMusic", "InGameMusic");
		}
		if(GUILayout.Button("Theme"))
		{
			Fabric.GetDynamicMixer.Instance().SwitchPreset("InGameMusic", "ThemeMusic");
		}
		
		GUILayout.EndVertical();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
}
