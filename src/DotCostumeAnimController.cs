/*
 * Maps each costume state to an animation clip and cross-fades over 0.5 seconds whenever the state
 * machine reports a change. For the eight compass directions, the clip is not played over time.
 * Its normalizedTime is set each frame from the state machine's normalizedSpeed, so the pose
 * follows speed. AtRest and Dying play as normal clips.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(DotCostumeStateMachine))]
public class DotCostumeAnimController : MonoBehaviour {
	
	Animation animations;
	Dictionary<DotCostumeState,string> states;
	string[] stateNames;
	
	DotCostumeStateMachine stateMachine;
	
	// Use this for initialization
	void Start () {
		animations = GetComponent<Animation>();
		stateMachine = GetComponent<DotCostumeStateMachine>();
		
		// Every state read at the lookups below needs an entry here, or the dictionary lookup
		// throws.
		states = new Dictionary<DotCostumeState, string>();
		
		states.Add(DotCostumeState.North,"wpn_BrilliantDisguise_N");
		states.Add(DotCostumeState.South,"wpn_BrilliantDisguise_S");
		states.Add(DotCostumeState.East,"wpn_BrilliantDisguise_E");
		states.Add(DotCostumeState.West,"wpn_BrilliantDisguise_W");
		states.Add(DotCostumeState.NorthWest,"wpn_BrilliantDisguise_NW");
		states.Add(DotCostumeState.NorthEast,"wpn_BrilliantDisguise_NE");
		states.Add(DotCostumeState.SouthWest,"wpn_BrilliantDisguise_SW");
		states.Add(DotCostumeState.SouthEast,"wpn_BrilliantDisguise_SE");
		states.Add(DotCostumeState.AtRest,"wpn_BrilliantDisguise_atRest");
		states.Add(DotCostumeState.Dying,"wpn_BrilliantDisguise_death");
		
	}
	
	// Update is called once per frame
	void Update () {
		if(stateMachine.ChangedState())
		{
			string animName = states[stateMachine.currentState];
			
			if(stateMachine.currentState == DotCostumeState.AtRest)
			{
				animations.CrossFade(animName, 0.5f);	
			}
			else
			{
				animations.CrossFade(animName, 0.5f);	
			}
		}
		
		// Scrubbing is skipped for AtRest and Dying, so those clips advance by themselves.
		if(stateMachine.currentState != DotCostumeState.AtRest && stateMachine.currentState != DotCostumeState.Dying)
		{
			animation[states[stateMachine.currentState]].normalizedTime = stateMachine.normalizedSpeed;
		}
	}
}
