// Stand-in for Fabric's FabricManager, ICustomTimer, components and dynamic mixer.
using UnityEngine;

namespace Fabric
{
	public interface ICustomTimer { float Get(); }

	public class FabricManager : MonoBehaviour
	{
		static FabricManager _instance;
		internal ICustomTimer timer;

		// Made on first use if no scene holds one; kept across level loads.
		public static FabricManager Instance
		{
			get
			{
				if (_instance == null)
				{
					var go = new GameObject("FabricManager");
					_instance = go.AddComponent<FabricManager>();
					DontDestroyOnLoad(go);
				}
				return _instance;
			}
		}

		void Awake() { if (_instance == null) { _instance = this; DontDestroyOnLoad(gameObject); } }

		public void RegisterCustomTimer(ICustomTimer customTimer) { timer = customTimer; }
	}

	public class AudioComponent : MonoBehaviour
	{
		internal bool paused;
		public void Pause(bool pause) { paused = pause; }
	}

	public class SequenceComponent : MonoBehaviour { }

	public class GetDynamicMixer
	{
		static readonly GetDynamicMixer _mixer = new GetDynamicMixer();
		public static GetDynamicMixer Instance() { return _mixer; }
		/// <summary>
		/// Only logs the two preset names, unlike Fabric's dynamic mixer, which switches the active
		/// preset.
		/// </summary>
		public void SwitchPreset(string from, string to) { Debug.Log("Fabric: SwitchPreset " + from + " " + to); }
	}
}
