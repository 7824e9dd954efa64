// Stand-in for 2D Toolkit's tk2dSpriteGeomGen: fills vertex colour, normal and tangent arrays.
using UnityEngine;

public static class tk2dSpriteGeomGen
{
	public static void SetSpriteColors(Color32[] dest, int offset, int numVertices, Color c, bool premulAlpha)
	{
		if (premulAlpha) { c.r *= c.a; c.g *= c.a; c.b *= c.a; }
		Color32 c32 = c;
		for (int i = 0; i < numVertices; ++i) dest[offset + i] = c32;
	}

	// Each vertex gets the sprite's corner normals/tangents blended by where it lies between pMin and pMax.
	public static void SetSpriteVertexNormals(Vector3[] pos, Vector3 pMin, Vector3 pMax, Vector3[] spriteNormals, Vector4[] spriteTangents, Vector3[] normals, Vector4[] tangents)
	{
		Vector3 size = pMax - pMin;
		for (int i = 0; i < pos.Length; ++i)
		{
			float u = size.x != 0f ? Mathf.Clamp01((pos[i].x - pMin.x) / size.x) : 0f;
			float v = size.y != 0f ? Mathf.Clamp01((pos[i].y - pMin.y) / size.y) : 0f;
			if (spriteNormals != null && spriteNormals.Length >= 4 && i < normals.Length)
				normals[i] = Vector3.Lerp(Vector3.Lerp(spriteNormals[0], spriteNormals[1], u), Vector3.Lerp(spriteNormals[2], spriteNormals[3], u), v).normalized;
			if (spriteTangents != null && spriteTangents.Length >= 4 && i < tangents.Length)
				tangents[i] = Lerp(Lerp(spriteTangents[0], spriteTangents[1], u), Lerp(spriteTangents[2], spriteTangents[3], u), v);
		}
	}

	static Vector4 Lerp(Vector4 a, Vector4 b, float t)
	{
		return new Vector4(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
	}
}
