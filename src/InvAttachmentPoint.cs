using UnityEngine;

/// <summary>
/// This script should be placed on objects that will act as bones for attaching
/// items to them. Items will take these bones' position, rotation, and scaling.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Slot that equipment can be attached from.
	/// </summary>

	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified object to the attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the current prefab again returns the existing child without respawning.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Delete the previous child
			if (mChild != null) Destroy(mChild);

			// Spawn a new child object
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = GameObject.Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform ct = mChild.transform;
				// The child is parented first, then its local values are reset, so it takes the
				// bone's position, rotation and scale whatever the prefab's own.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
