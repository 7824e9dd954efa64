using UnityEngine;

public class DotRendererScaler : MonoBehaviour
{
	public Camera dotCam;

	private void Start()
	{
		// Keeps the object's x:y ratio and makes its height the camera's full view height. For
		// example, ortho 3.2 and 2:1 give 12.8 by 6.4.
		float x = base.transform.localScale.x;
		float y = base.transform.localScale.y;
		float ratio = x / y;
		float height = this.dotCam.orthographicSize * 2f;
		float width = height * ratio;
		base.transform.localScale = new Vector3(width, height, 1f);
	}

	private void Update()
	{
	}
}
