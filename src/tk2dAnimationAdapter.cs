using UnityEngine;

// the animation system needs to align with tk2d system, so this adapts
// the state system with tk2d
[ExecuteInEditMode]
[AddComponentMenu("SYVEVO/Utility/TK 2D Animation Adaptor")]
public class tk2dAnimationAdapter : MonoBehaviour 
{
	tk2dBaseSprite sprite;
	public Color color = Color.white;
	
	void Start ()
	{
		sprite = GetComponent<tk2dBaseSprite>();
		// set version in editor
		if (sprite != null)
		{
			// Runs in edit mode too, so the inspector colour shows on the sprite without entering
			// play.
			sprite.color = color;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//check for update
		if (sprite != null && sprite.color != color)
		{
			// Only writes when the colours differ, so an animated color field is pushed each frame
			// it changes.
			sprite.color = color;
		}
	}
}
