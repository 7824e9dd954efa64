/*
 * Turns five messenger events into announcer voice lines. While enabled, it listens for each MSG_
 * name and posts the matching Fabric event "vo/baron/<line>" on its own object; MSG_KILL, for
 * example, posts "vo/baron/kill". Listeners are added in OnEnable and removed in OnDisable in
 * matching pairs, so a disabled announcer leaves none registered.
 */
using UnityEngine;

/// <summary>
/// The ball table's announcer: the messages its callers send, each spoken as a voice line.
/// </summary>
public class BaronVoiceSystem : MonoBehaviour
{
	public static string MSG_KILL = "BaronVoiceKill";
	public static string MSG_CROWD = "BaronVoiceCrowd";
	public static string MSG_DEATH = "BaronVoiceDeath";
	public static string MSG_SUPERBALL = "BaronVoiceSuperball";
	public static string MSG_SPAWN = "BaronVoiceSpawn";

	void OnEnable()
	{
		Messenger.AddListener(MSG_KILL, SayKill);
		Messenger.AddListener(MSG_CROWD, SayCrowd);
		Messenger.AddListener(MSG_DEATH, SayDeath);
		Messenger.AddListener(MSG_SUPERBALL, SaySuperball);
		Messenger.AddListener(MSG_SPAWN, SaySpawn);
	}

	void OnDisable()
	{
		Messenger.RemoveListener(MSG_KILL, SayKill);
		Messenger.RemoveListener(MSG_CROWD, SayCrowd);
		Messenger.RemoveListener(MSG_DEATH, SayDeath);
		Messenger.RemoveListener(MSG_SUPERBALL, SaySuperball);
		Messenger.RemoveListener(MSG_SPAWN, SaySpawn);
	}

	void SayKill() { Say("kill"); }
	void SayCrowd() { Say("crowd"); }
	void SayDeath() { Say("death"); }
	void SaySuperball() { Say("superball"); }
	void SaySpawn() { Say("spawn"); }

	void Say(string line)
	{
		Fabric.EventManager.Instance.PostEvent("vo/baron/" + line, gameObject);
	}
}
