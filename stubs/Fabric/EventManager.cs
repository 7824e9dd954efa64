// Stand-in for Fabric's EventManager: an audio-device stand-in that keeps each event's state and prints what is posted.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Fabric
{
	public enum EventAction { PlaySound, StopSound, PauseSound, UnpauseSound, SetVolume, SetPitch, PauseEvent, ResumeEvent, TransitionCancel, TransitionSequence }

	public class EventManager : MonoBehaviour
	{
		internal class EventState
		{
			public bool playing, paused;
			public float volume = 1f, pitch = 1f;
			public Dictionary<string, float> parameters = new Dictionary<string, float>();
		}

		static EventManager _instance;
		readonly Dictionary<string, EventState> _events = new Dictionary<string, EventState>();

		// Lives on the FabricManager object, so a level load keeps it and an engine reset clears it.
		public static EventManager Instance
		{
			get
			{
				if (_instance == null) _instance = FabricManager.Instance.gameObject.AddComponent<EventManager>();
				return _instance;
			}
		}

		void Awake() { if (_instance == null) _instance = this; }

		EventState State(string name)
		{
			EventState s;
			if (!_events.TryGetValue(name, out s)) _events[name] = s = new EventState();
			return s;
		}

		public void PostEvent(string eventName, GameObject parentGameObject) { PostEvent(eventName, EventAction.PlaySound, null, parentGameObject); }

		public void PostEvent(string eventName, EventAction action, GameObject parentGameObject) { PostEvent(eventName, action, null, parentGameObject); }

		/// <summary>
		/// Events are keyed by name alone and parentGameObject is ignored, so posts made on
		/// different objects share one state here, whereas Fabric keeps a separate instance of an
		/// event for each game object.
		/// </summary>
		public void PostEvent(string eventName, EventAction action = EventAction.PlaySound, object parameter = null, GameObject parentGameObject = null)
		{
			var s = State(eventName);
			switch (action)
			{
				case EventAction.PlaySound: s.playing = true; s.paused = false; break;
				case EventAction.StopSound: s.playing = false; s.paused = false; break;
				case EventAction.PauseSound: case EventAction.PauseEvent: s.paused = s.playing; break;
				case EventAction.UnpauseSound: case EventAction.ResumeEvent: s.paused = false; break;
				case EventAction.SetVolume: if (parameter != null) s.volume = Convert.ToSingle(parameter); break;
				case EventAction.SetPitch: if (parameter != null) s.pitch = Convert.ToSingle(parameter); break;
			}
			Debug.Log("Fabric: PostEvent " + eventName + " " + action + (parameter == null ? "" : " " + Convert.ToString(parameter, CultureInfo.InvariantCulture)));
		}

		public void SetParameter(string eventName, string parameterName, float value, GameObject parentGameObject = null)
		{
			State(eventName).parameters[parameterName] = value;
			Debug.Log("Fabric: SetParameter " + eventName + " " + parameterName + " " + value.ToString(CultureInfo.InvariantCulture));
		}

		// A paused event is still active (it resumes where it was).
		public bool IsEventActive(string eventName, GameObject parentGameObject)
		{
			EventState s;
			return _events.TryGetValue(eventName, out s) && s.playing;
		}
	}
}
