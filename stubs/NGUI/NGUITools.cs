// Stand-in for NGUI's NGUITools: the UI sound volume and small helpers.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	// The first T on go or on one of its parents.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}

	// Inclusive of max.
	public static int RandomRange(int min, int max)
	{
		return min >= max ? min : Random.Range(min, max + 1);
	}
}
