using UnityEngine;

// The sparks where a laser meets a wall. EndSpark lets the last sparks fade for fadeTime, then removes them.
public class SparkLaserFX : MonoBehaviour
{
	public float fadeTime = 0.25f;

	public void EndSpark()
	{
		Destroy(gameObject, fadeTime);
	}
}
