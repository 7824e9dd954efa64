/*
 * Turns the length of the player's lastHeading into a sprite frame index from 0 to maxFrame.
 */
using UnityEngine;

public class DotCostumeFrameManager : MonoBehaviour {
	
	[HideInInspector]
	public int currentFrame;
	public int maxFrame = 9;
	public float maxSpeed = 20f;
	
	PlayerControl player;
	
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 hand = player.lastHeading;
		float magnitude = hand.magnitude;
		magnitude = Mathf.Clamp( magnitude, 0f, maxSpeed );
		float percent = magnitude / maxSpeed;
		// The cast truncates toward zero. For example, a magnitude of 10 with maxSpeed 20 gives
		// 0.5, then 4.5, then frame 4, and frame 9 is reached only at a magnitude of 20 or more.
		currentFrame = (int)Mathf.Lerp(0, maxFrame, percent);
	}
}
