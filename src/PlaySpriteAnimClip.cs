using UnityEngine;

/// <summary>
/// Implementation to playing a tk2dSpriteAnimation clip on the attached animator when script is enabled
/// </summary>
[RequireComponent(typeof(tk2dSpriteAnimator))]
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Play Sprite Animator Clip")]
public class PlaySpriteAnimClip : MonoBehaviour 
{
	#region members

	private tk2dSpriteAnimator _animator;

	#endregion

	#region unity pasrtan

	void Awake () 
	{
		_animator = GetComponent<tk2dSpriteAnimator>();
	}

	void OnEnable()
	{
		// Awake runs before the first OnEnable, so every enable, the first too, plays the clip from frame zero.
		if(_animator != null)
		{
			// Resetting first makes every re-enable start the clip from its first frame instead of
			// resuming mid-clip.
			_animator.StopAndResetFrame();
			_animator.Play();
		}
	}

	void Update () 
	{
	
	}

	#endregion
}
