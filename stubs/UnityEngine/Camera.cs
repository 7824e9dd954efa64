// Stand-in for the Unity engine's Camera: orthographic size, aspect, Camera.main and ScreenToWorldPoint.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The first enabled Camera on an active object tagged MainCamera.
		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.AllObjects) {
					if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Orthographic projection: z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float x = (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect;
			float y = (position.y / Screen.height * 2f - 1f) * orthographicSize;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}
	}
}
