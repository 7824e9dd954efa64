using UnityEngine;

/// <summary>
/// Answers what kind of device the game runs on from the screen's size. The standard screen is the
/// 3:2 phone that the scenes are laid out for; iPads are near 4:3, widescreen phones wider than 3:2.
/// </summary>
public static class DeviceInfo
{
	public static float StandardAspectRatio
	{
		get { return 1.5f; }
	}

	// Long side over short side, so the answer is the same in either orientation.
	public static float AspectRatio
	{
		get { return (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height); }
	}

	public static bool IsOniPad
	{
		get { return AspectRatio < 1.4f; }
	}

	public static bool IsWideScreen
	{
		get { return AspectRatio > StandardAspectRatio + 0.01f; }
	}

	// The 3.5 inch phones have the standard 3:2 screen.
	public static bool IsOnThreeInchScreen
	{
		get { return Mathf.Abs(AspectRatio - StandardAspectRatio) <= 0.01f; }
	}

	public static bool IsRetina
	{
		get { return Mathf.Min(Screen.width, Screen.height) >= (IsOniPad ? 1536 : 640); }
	}

	// Devices without a Retina screen are the older, slower ones.
	public static bool IsLowGraphics
	{
		get { return !IsRetina; }
	}

	public static bool IsLowShaderGraphics
	{
		get { return IsLowGraphics; }
	}
}
