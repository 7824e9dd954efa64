// Stand-in for the Unity engine's Input and Screen: values the host sets through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		internal static Vector3 accel, mouse;
		internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static Vector3 acceleration { get { return accel; } }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void BeginFrame() { keysUp = keysNext; keysNext = new HashSet<KeyCode>(); }
		internal static void EndFrame() { keysUp.Clear(); }
		internal static void Reset() { accel = mouse = Vector3.zero; keysNext.Clear(); keysUp.Clear(); }
	}

	public sealed class Screen
	{
		/// <summary>
		/// Starts at 1136 by 640 here; Unity reports the actual screen or window size.
		/// </summary>
		internal static int w = 1136, h = 640;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
	}
}
