using UnityEngine;

/// <summary>
/// A bumper baddie's states: it spawns in, then idles, flinching at each hit until its health runs out.
/// The end of the spawn is reported with "BaddieSpawnFinished", which arms its PinBarrier.
/// </summary>
public class BumperBaddieStateMachine : MonoBehaviour
{
	enum State { Spawning, Idle, Hit, Dying }

	public float spawnTime = 1.0f;
	public float hitTime = 0.2f;
	public string spawnClip = "spawn";
	public string hitClip = "hit";

	State state;
	float _timeLeft;

	void Start()
	{
		Enter(State.Spawning, spawnTime, spawnClip);
	}

	void Update()
	{
		if (state == State.Idle || state == State.Dying) return;
		_timeLeft -= TimeManager.deltaTime;
		if (_timeLeft > 0) return;
		if (state == State.Spawning) Messenger<GameObject>.Invoke("BaddieSpawnFinished", gameObject);
		state = State.Idle;
	}

	public void OnHit(int health)
	{
		if (health <= 0) state = State.Dying;
		else Enter(State.Hit, hitTime, hitClip);
	}

	void Enter(State next, float time, string clip)
	{
		state = next;
		_timeLeft = time;
		if (animation != null) animation.Play(clip);
	}
}
