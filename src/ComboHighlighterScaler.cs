/*
 * Moves this sprite to the bottom edge of the main camera's view and stretches its height in step
 * with the camera's size. The height scales by (size − cutoff) / (3.2 − cutoff); with cutoff 0.2
 * and size 3.8, that is 3.6 / 3.0 = 1.2.
 */
using UnityEngine;

public class ComboHighlighterScaler : MonoBehaviour
{
	private void Start()
	{
		Camera main = Camera.main;
		Vector3 position = main.transform.position;
		// Camera y minus the orthographic size is the bottom edge of the view.
		position.y -= main.orthographicSize;
		position.x = base.transform.localPosition.x;
		position.z = base.transform.localPosition.z;
		base.transform.localPosition = position;
		tk2dSlicedSprite sprite = base.GetComponent<tk2dSlicedSprite>();
		Vector2 dimensions = new Vector2(sprite.dimensions.x, sprite.dimensions.y);
		WorldBoundary boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
		float cutOff = boundary.topLetterBoxCutOff;
		dimensions.y *= (main.orthographicSize - cutOff) / (3.2f - cutOff);
		sprite.dimensions = dimensions;
	}

	private void Update()
	{
	}
}
