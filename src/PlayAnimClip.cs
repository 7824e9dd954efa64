using UnityEngine;

// Plays a clip of its object's Animation each time it is switched on: the one named animClipName,
// else the selectedIndex-th one.
public class PlayAnimClip : MonoBehaviour
{
	public int selectedIndex;
	public string animClipName = string.Empty;

	void OnEnable()
	{
		Animation anim = GetComponent<Animation>();
		if (anim == null)
			return;
		string clip = animClipName;
		int i = 0;
		foreach (AnimationState s in anim)
			if (string.IsNullOrEmpty(clip) && i++ == selectedIndex)
				clip = s.name;
		anim.Play(clip);
	}
}
