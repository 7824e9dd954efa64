using UnityEngine;

public class ComboHighlighterScaler : MonoBehaviour
{
	private void Start()
	{
		Camera main = Camera.main;
		float y = base.transform.localPosition.y;
		float num = -6.4f - y;
		Vector3 position = main.transform.position;
		// Moves to the bottom edge of the main camera's view in y and keeps its own x and z.
		position.y -= main.orthographicSize;
		position.x = base.transform.localPosition.x;
		position.z = base.transform.localPosition.z;
		base.transform.localPosition = position;
		tk2dSlicedSprite component = base.GetComponent<tk2dSlicedSprite>();
		Vector2 vector = new Vector2(component.dimensions.x, component.dimensions.y);
		WorldBoundary component2 = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
		float num2 = component2.topLetterBoxCutOff;
		// The height scales with the view height below the letterbox cut-off, relative to a size
		// of 3.2. For example, a cut-off of 0.2 and ortho 3.8 give 3.6/3.0, which is 1.2.
		vector.y *= (main.orthographicSize - num2) / (3.2f - num2);
		component.dimensions = vector;
	}

	private void Update()
	{
	}
}
