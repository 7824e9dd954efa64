/*
 * Plays animation clips in timed order, grouped into gates that each play a set number of clips
 * before control moves to the next gate. Update counts down the delay, PlayItem queues the current
 * entry on its gate's Animation component, and MoveToNextItem then picks the next entry or gate.
 * The two indices form a shared cursor, which the JSON methods save and restore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TinyJSON;

public class AnimationGatedSequencer : MonoBehaviour {	
	[Tooltip("This is not used for anything. Purely for personal organization")]
	public string sequencerName = string.Empty;
	public float initialDelay = 1;
	
	public List<AnimationGate> gateList;
	
	float timeTilNextSpawn;
	
	int currentGateIndex;
	int currentIndex;
	
	
	
	AnimDataEntry _lastEntryPlayed;
	
	[System.Serializable]
	public class AnimDataEntry {
		
		public Animation _animComp;
		public int _selectedClipIndex;
		public string animation;
		public bool stopOnAdvance;
		public float delayTilNextAnimation = 1.0f;
	}
	
	[System.Serializable]
	public class AnimationGate {
		public Animation animationComponent;
		public bool loopList;
		public bool shuffleList;
		public int playCount;
		public bool checkpointGate;
		public List<AnimDataEntry> animationList;
		
		int playedAnims;
		public int PlayedAnims {
			get { return (playedAnims); }
			set { playedAnims = value; }
		}
	}
	
	// Use this for initialization
	void Start () {
		timeTilNextSpawn = initialDelay;
		
		// Only the first gate is shuffled here; a later gate's list is reshuffled only when it
		// wraps with loopList set.
		AnimationGate currentGate = gateList[currentGateIndex];
		List<AnimDataEntry> currentAnimList = gateList[currentGateIndex].animationList;
		
		if(currentGate.shuffleList) {
			GameUtils.Shuffle<AnimDataEntry>(currentAnimList);
		}
	}
	
	void Update () {
		timeTilNextSpawn -= TimeManager.deltaTime;
		if(timeTilNextSpawn <= 0) {
			PlayItem();
			
			
 			// This is read before MoveToNextItem, so the wait after a clip is the delay of the
 			// entry that just played.
 			timeTilNextSpawn = gateList[currentGateIndex].animationList[currentIndex].delayTilNextAnimation;
			
			MoveToNextItem();
		}
	}
	
	void PlayItem() {
		AnimationGate currentGate = gateList[currentGateIndex];
		Animation currentAnimationComponent = currentGate.animationComponent;
		AnimDataEntry currentEntry = gateList[currentGateIndex].animationList[currentIndex];
		string currentAnimation = currentEntry.animation;
		
		
		// A looping clip never finishes, so a clip queued behind it would never start. The
		// previous clip is stopped only when it loops and is marked stopOnAdvance, and its name is
		// looked up on the current gate's component.
		if(_lastEntryPlayed != null && _lastEntryPlayed.stopOnAdvance) {
			AnimationClip lastAC = currentAnimationComponent.GetClip( _lastEntryPlayed.animation );
			if(lastAC.wrapMode == WrapMode.Loop) {
				currentAnimationComponent.Stop( _lastEntryPlayed.animation );
			}
		}
		
		currentAnimationComponent.PlayQueued(currentAnimation);
		
		gateList[currentGateIndex].PlayedAnims++;
		
		_lastEntryPlayed = currentEntry;
	}
	
	void MoveToNextItem() {
		// playCount counts clips played in the gate, not passes through the list. With playCount 3
		// and a five-entry list, entries 0, 1 and 2 play, and then the next gate begins at entry
		// 0.
		if( gateList[currentGateIndex].PlayedAnims >= gateList[currentGateIndex].playCount) {
			currentGateIndex++;
			
			if(currentGateIndex >= gateList.Count) {
				// Past the last gate the cursor stays on it, and because its count is reset below,
				// the last gate keeps playing.
				currentGateIndex = gateList.Count - 1;
			}
			
			currentIndex = 0;
			
			var nextGate = gateList[currentGateIndex];
			nextGate.PlayedAnims = 0;
		} else {
			currentIndex++;		
		
			AnimationGate currentGate = gateList[currentGateIndex];
			List<AnimDataEntry> currentAnimList = gateList[currentGateIndex].animationList;
			
			if(currentIndex >= currentAnimList.Count) {
				if(currentGate.loopList) {
					currentIndex = 0;
					if(currentGate.shuffleList) {
						GameUtils.Shuffle<AnimDataEntry>(currentAnimList);
					}
				} else {
					// Without loopList, the last entry repeats until the gate's count is reached.
					currentIndex = currentAnimList.Count - 1;
				}
			}
		}
	}
	
	#region JSON Serialization Methods
	public IDictionary SerializeToJSON() {
		return new Dictionary<string, int>()
		{
			{"gateIndex", currentGateIndex},
			{"spawnIndex", currentIndex}
		};
	}
	
	public void DeserializeFromJSON(Variant table) {
		currentGateIndex = (int)table["gateIndex"];
		currentIndex = (int)table["spawnIndex"];
		
		// A checkpoint gate is skipped on restore, so play resumes at the gate after it;
		// PlayedAnims is not saved.
		if(gateList[currentGateIndex].checkpointGate) {
			++currentGateIndex;
		}
	}
	#endregion
}
