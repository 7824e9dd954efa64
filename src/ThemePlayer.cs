using UnityEngine;

//
// Defines an object that plays a theme through Fabric Theme Manager
// when the object is instantiated.
//
public class ThemePlayer : MonoBehaviour
{
	// An array of themes to start playing through the ThemeManager.
	public string[] themesToPlay;
	/// <summary>
	/// When set, the object survives scene loads and its themes keep playing across scenes.
	/// </summary>
	public bool dontDestroyOnLoad = false;
	
	void Start()
	{
		if ( dontDestroyOnLoad )
		{
			DontDestroyOnLoad( this.gameObject );
		}
		PlayThemes();
	}
	
	void PlayThemes()
	{
		foreach( string s in themesToPlay )
		{
			// Each entry is posted as a PlaySound event on this object; an empty array plays
			// nothing.
			Fabric.EventManager.Instance.PostEvent(s, Fabric.EventAction.PlaySound, this.gameObject);
		}
	}
	
	void Update()
	{
	
	}
}
