// Stand-in for the Unity engine's Debug: log lines through Engine.Output; drawing does nothing.
namespace UnityEngine
{
	public sealed class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
		public static void Log(object message) { Engine.Output(Text(message)); }
		public static void LogWarning(object message) { Engine.Output("WARNING: " + Text(message)); }
		public static void LogError(object message) { Engine.Output("ERROR: " + Text(message)); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}
