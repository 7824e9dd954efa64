/*
 * Each frame, copies the frame index computed by DotCostumeFrameManager onto a tk2d sprite
 * animator. It uses the masked animator when one is present and the plain one otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(DotCostumeFrameManager))]
public class DotCostumeFrameAdaptor : MonoBehaviour {
	
	DotCostumeFrameManager framer;
	tk2dSpriteAnimatorMasked _masked;
	tk2dSpriteAnimator _normal;
	bool isMasked;
	
	// Use this for initialization
	void Start () 
	{
		framer = GetComponent<DotCostumeFrameManager>();
		_masked = GetComponent<tk2dSpriteAnimatorMasked>();
		
		// The choice is made once in Start, so an animator added later is not picked up.
		if( _masked == null )
		{
			_normal = GetComponent<tk2dSpriteAnimator>();
			isMasked = false;
		}
		else
		{
			isMasked = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		int currentFrame = framer.currentFrame;
		
		if( isMasked == true )
		{
			_masked.SetFrame(currentFrame);
		}
		else
		{
			_normal.SetFrame(currentFrame);
		}
	}
}
