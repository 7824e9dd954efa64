/*
 * Awards a perfect combo when one baddie is hit repeatedly with nothing else happening in between
 * and then killed. The first hit on an untouched baddie starts tracking it. Any of these clears
 * the tracked target: a first hit on another baddie, any hit on a different baddie, a goal, an
 * empty wall, or a superball starting or ending. When the tracked baddie's kill message arrives,
 * bonus points, a combo link and a shockwave are sent at its position.
 */
using UnityEngine;

public class PerfectBaddieHitComboMonitor : MonoBehaviour {
	public string perfectComboName;
	PinBarrier _targetBaddie;
	
	// Use this for initialization
	void Start() {
		_targetBaddie = null;
	}
	
	// Update is called once per frame
	void Update() {
	
	}
	
	void OnEnable() {
		Messenger.AddListener("SuperBallStarted", SuperballEvent);
		Messenger.AddListener("SuperBallEnded", SuperballEvent);
		Messenger<int,int,Vector3>.AddListener("hitGoalTrigger", HitGoal);
		Messenger.AddListener("HitEmptyWall", HitWall);
		Messenger<PinBarrier>.AddListener("KilledBarrier", OnBaddieDeath);
		Messenger<PinBarrier, bool>.AddListener("BaddieHit", OnBaddieHit);
	}
	
	void OnDisable() {
		Messenger<PinBarrier, bool>.RemoveListener("BaddieHit", OnBaddieHit);
		Messenger<PinBarrier>.RemoveListener("KilledBarrier", OnBaddieDeath);
		Messenger.RemoveListener("HitEmptyWall", HitWall);
		Messenger<int,int,Vector3>.RemoveListener("hitGoalTrigger", HitGoal);
		Messenger.RemoveListener("SuperBallStarted", SuperballEvent);
		Messenger.RemoveListener("SuperBallEnded", SuperballEvent);
	}
	
	void CancelCombo() {
		_targetBaddie = null;
	}
	
	void StartCombo( PinBarrier baddie ) {
		_targetBaddie = baddie;
	}
	
	void AwardCombo() {
		Messenger<int, Vector3>.Invoke( PinballScoreKeeper.SCORE_ADD, PinballScoreKeeper.perfectBonusValue, _targetBaddie.gameObject.transform.position );
		ComboMonitor.Instance.AddLink( new ComboChainLink( perfectComboName ) );
        Messenger<Vector3>.Invoke("CreateShockwave", _targetBaddie.gameObject.transform.position);
	}
	
	void OnBaddieDeath( PinBarrier dead ) {
		// AwardCombo must run before CancelCombo, because it reads _targetBaddie for the position.
		// PinBarrier.OnHit sends BaddieHit before KilledBarrier, so a baddie killed by its first
		// hit starts and completes a combo in one call.
		if( _targetBaddie == dead ) {
			AwardCombo();
			CancelCombo();
		}
	}
	
	void OnBaddieHit( PinBarrier barrier, bool firstHit ) {
		if( firstHit ) {
			if( _targetBaddie == null ) {
				StartCombo( barrier );
			} else {
				// A first hit on a second baddie only ends tracking and does not start a new
				// combo, so the next first hit starts fresh.
				CancelCombo();
			}
		} else if ( _targetBaddie != barrier ) {
			CancelCombo();
		}
	}
	
	void SuperballEvent() {
		CancelCombo();
	}	
	
	void HitGoal( int i, int j, Vector3 wallPos ) {
		CancelCombo();
	}
	
	void HitWall() {
		CancelCombo();
	}
}
