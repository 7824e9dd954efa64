// Stand-in for the Unity engine's Mesh, MeshFilter and textures: data holders, nothing is drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public Vector2[] uv;
		public Vector4[] tangents;
		public Color32[] colors32;
		public int[] triangles;
		public Bounds bounds;

		public void Clear() { vertices = normals = null; uv = null; tangents = null; colors32 = null; triangles = null; }

		public void MarkDynamic() { }

		public void RecalculateBounds()
		{
			if (vertices == null || vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
			Vector3 lo = vertices[0], hi = vertices[0];
			foreach (Vector3 v in vertices) {
				lo = new Vector3(System.MathF.Min(lo.x, v.x), System.MathF.Min(lo.y, v.y), System.MathF.Min(lo.z, v.z));
				hi = new Vector3(System.MathF.Max(hi.x, v.x), System.MathF.Max(hi.y, v.y), System.MathF.Max(hi.z, v.z));
			}
			bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
		}
	}

	public class MeshFilter : Component
	{
		Mesh m;
		// Like Unity, asking for the mesh of an empty filter gives it a new one.
		public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
	}

	public class Texture : Object { }

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}
}
