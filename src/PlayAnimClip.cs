using UnityEngine;

// Plays animClipName (the editor picks it by selectedIndex) on its object's Animation each time it is enabled.
public class PlayAnimClip : MonoBehaviour
{
	public int selectedIndex;
	public string animClipName;

	void OnEnable()
	{
		if (animation != null && !string.IsNullOrEmpty(animClipName))
			animation.Play(animClipName);
	}
}
