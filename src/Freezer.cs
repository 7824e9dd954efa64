/*
 * Counts nested freeze requests and touches the listener classes and iTween only on the outermost
 * freeze and on the matching last unfreeze.
 */
using UnityEngine;
using Fabric;

public class Freezer {
	static private int _freezeStack = 0;
	
	public static bool IsFrozen {
		get { return _freezeStack > 0; }
	}
	
	public static void FreezeAll() {
		if (_freezeStack == 0) {
			FreezePhysicsListener.FreezeAllPhysics();
			FreezeParticleEffect.FreezeAllParticles();
			FreezeAnimClipListener.FreezeAll();
			FreezeSpriteAnimatorListener.FreezeAll();
			FreezeSoundListener.FreezeAll();
			
			iTween.PauseWithTimeScaleOnly();
		}
		
		++_freezeStack;
	}
	
	public static void UnfreezeAll() {
		// For example, two FreezeAll calls leave the count at 2; the first UnfreezeAll drops it to
		// 1 with everything still paused, and the second resumes everything.
		if (_freezeStack == 1) {
			FreezePhysicsListener.UnfreezeAllPhysics();
			FreezeParticleEffect.UnfreezeAllParticles();
			FreezeAnimClipListener.UnfreezeAll();
			FreezeSpriteAnimatorListener.UnfreezeAll();
			FreezeSoundListener.UnfreezeAll();
			iTween.Resume();
		}
		
		--_freezeStack;
	}
	
	public static void ClearFreezeStack() {
		_freezeStack = 0;
	}
}
