using UnityEngine;

public static class Math2D
{
	public static bool IsBetween(float value, float min, float max)
	{
		return value >= min && value <= max;
	}

	// The vector turned a quarter counter-clockwise.
	public static Vector2 Perpendicular(Vector2 v)
	{
		return new Vector2(-v.y, v.x);
	}

	public static bool LineCollisionBoolean(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
	{
		float t, u;
		return Intersect(a1, a2, b1, b2, out t, out u) && t >= 0f && t <= 1f && u >= 0f && u <= 1f;
	}

	// Where the lines through a1-a2 and b1-b2 cross; a1 when they are parallel.
	public static Vector2 LineCollisionPoint(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
	{
		float t, u;
		Intersect(a1, a2, b1, b2, out t, out u);
		return a1 + (a2 - a1) * t;
	}

	// t and u are the crossing's fractions along a1->a2 and b1->b2.
	static bool Intersect(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2, out float t, out float u)
	{
		Vector2 r = a2 - a1, s = b2 - b1, q = b1 - a1;
		float d = r.x * s.y - r.y * s.x;
		t = u = 0f;
		if (d == 0f)
			return false;
		t = (q.x * s.y - q.y * s.x) / d;
		u = (q.x * r.y - q.y * r.x) / d;
		return true;
	}
}
