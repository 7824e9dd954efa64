using UnityEngine;

[RequireComponent(typeof(tk2dSpriteAnimator))]
public class PoolSpriteAnimator : MonoBehaviour {

    private tk2dSpriteAnimator _animator;

    // This script exists to replace usage of StatelessSpriteAnimator
    // so that animations on objects stored to the objectpool can be played again

    // enable at: play frame 0.  reset to frame 0 and play.

    private void Awake()
    {
        _animator = GetComponent<tk2dSpriteAnimator>();
    }

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Awake always runs before OnEnable, so _animator is set here. Each time the object is
    /// re-enabled from the pool, the animation restarts from frame 0.
    /// </summary>
    private void OnEnable()
    {
        _animator.StopAndResetFrame();
        _animator.Play();
    }

    private void OnDisable()
    {
        
    }

	// Update is called once per frame
	void Update () {
	
	}
}
