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
		float num = x / y;
		float num2 = this.dotCam.orthographicSize * 2f;
		float x2 = num2 * num;
		Vector3 localScale = new Vector3(x2, num2, 1f);
		base.transform.localScale = localScale;
	}

	private void Update()
	{
	}
}
