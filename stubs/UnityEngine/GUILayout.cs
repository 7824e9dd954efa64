// Stand-in for the Unity engine's immediate-mode GUILayout, GL and Gizmos: nothing is drawn.
namespace UnityEngine
{
	public sealed class GUILayoutOption { internal GUILayoutOption() { } }

	public static class GUILayout
	{
		// Text of the button the host clicked this frame (Engine.ClickGuiButton); the core clears it after OnGUI.
		internal static string clicked;

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			// Unity reports a click on the drawn button; this stub matches the host-set text, and
			// clearing it makes only the first such call true.
			if (text == null || text != clicked) return false;
			clicked = null;
			return true;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
	}

	public static class GL
	{
		public const int TRIANGLE_STRIP = 5;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void Begin(int mode) { }
		public static void Vertex3(float x, float y, float z) { }
		public static void End() { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
