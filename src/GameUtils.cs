using UnityEngine;
using System.Collections.Generic;

public static class GameUtils
{
	// Fisher-Yates, in place, on the engine's random numbers.
	public static void Shuffle<T>(IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T t = list[i];
			list[i] = list[j];
			list[j] = t;
		}
	}

	// The side of the line a -> b on which p lies, in the XY plane: 1 left, 0 right, -1 on the line.
	public static int IsLeft2D(Vector3 p, Vector3 a, Vector3 b)
	{
		float cross = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
		return cross > 0f ? 1 : (cross < 0f ? 0 : -1);
	}
}
