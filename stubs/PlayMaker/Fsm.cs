// Stand-in for PlayMaker's Fsm, FsmStateAction and the PlayMakerFSM component: one state whose actions run until all finish.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		internal GameObject owner;
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) { return owner; }
	}

	public abstract class FsmStateAction
	{
		internal bool finished;
		public Fsm Fsm { get; internal set; }
		public GameObject Owner { get { return Fsm == null ? null : Fsm.owner; } }
		public void Finish() { finished = true; }
		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
	}
}

// Runs its actions as one state: OnEnter on each when started or re-enabled, then OnUpdate each
// frame for those not finished; Finished is set once all have called Finish().
public class PlayMakerFSM : MonoBehaviour
{
	public List<HutongGames.PlayMaker.FsmStateAction> actions = new List<HutongGames.PlayMaker.FsmStateAction>();
	// The states after it, in turn: each entered when the one before has finished (its FINISHED transition).
	public List<List<HutongGames.PlayMaker.FsmStateAction>> nextStates = new List<List<HutongGames.PlayMaker.FsmStateAction>>();
	public bool Finished;
	bool _started;

	void Start() { _started = true; Enter(); }

	void OnEnable() { if (_started) Enter(); }

	void Enter()
	{
		var fsm = new HutongGames.PlayMaker.Fsm { owner = gameObject };
		Finished = false;
		foreach (var a in actions.ToArray()) { a.Fsm = fsm; a.finished = false; }
		foreach (var a in actions.ToArray()) a.OnEnter();
		Check();
	}

	void Update()
	{
		if (!_started || Finished) return;
		foreach (var a in actions.ToArray()) if (!a.finished) a.OnUpdate();
		Check();
	}

	void Check()
	{
		Finished = actions.TrueForAll(a => a.finished);
		if (!Finished || nextStates.Count == 0) return;
		actions = nextStates[0];
		nextStates.RemoveAt(0);
		Enter();
	}
}
