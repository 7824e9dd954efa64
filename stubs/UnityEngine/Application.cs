// Stand-in for the Unity engine's Application: platform, level loading and OpenURL.
namespace UnityEngine
{
	public sealed class Application
	{
		internal static RuntimePlatform platformValue = RuntimePlatform.IPhonePlayer;
		internal static string levelName = "";
		internal static int levelIndex = -1;

		public static RuntimePlatform platform { get { return platformValue; } }
		public static string loadedLevelName { get { return levelName; } }
		public static bool isPlaying { get { return true; } }
		// The load happens at the end of the current frame.
		public static void LoadLevel(string name) { Engine.RequestLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name) { AsyncOperation op = new AsyncOperation(); Engine.RequestLevel(name, op); return op; }
		public static void OpenURL(string url) { Engine.Output("OpenURL: " + url); }
	}
}
