/*
 * ResetOnStart sets a static flag. The next instance to Start spawns themeResetterPrefab and
 * clears the flag.
 */
using UnityEngine;

public class ThemeMusicResetter : MonoBehaviour
{
	public GameObject themeResetterPrefab;
 
	static bool _resetOnStart = false;
	public static void ResetOnStart() 
	{
		_resetOnStart = true;
	}
	 
	void Start ()
	{
		if ( _resetOnStart )
		{
			Object.Instantiate(themeResetterPrefab);
			_resetOnStart = false;
		}
	}
}
