// Stand-in for 2D Toolkit's sprite animator: holds the current frame and play/pause state; nothing draws.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	internal bool playing;
	internal int frame;

	public bool Paused { get; set; }

	public void Play() { playing = true; }
	public void StopAndResetFrame() { playing = false; frame = 0; }
	public void SetFrame(int currFrame) { frame = currFrame; }
}
