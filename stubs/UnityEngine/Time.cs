// Stand-in for the Unity engine's Time: simulated frame time, 1/60 s a frame times timeScale.
namespace UnityEngine
{
	public sealed class Time
	{
		internal const float Frame = 1f / 60f;
		internal static double now, real;
		internal static float dt = Frame, accumulator;
		internal static bool inFixed;
		static float scale = 1f, fixedDt = 0.02f;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDt : dt; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
		public static float fixedDeltaTime { get { return fixedDt; } set { fixedDt = value; } }

		/// <summary>
		/// Real time advances a fixed 1/60 s per frame, unlike Unity's wall-clock
		/// realtimeSinceStartup.
		/// </summary>
		internal static void BeginFrame() { frameCount++; dt = Frame * scale; now += dt; real += Frame; }
		internal static void Reset() { now = real = 0; accumulator = 0f; dt = Frame; frameCount = 0; scale = 1f; fixedDt = 0.02f; inFixed = false; }
	}
}
