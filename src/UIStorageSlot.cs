using UnityEngine;

/// <summary>
/// This script allows you to drag and drop item visuals within the specified storage container.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// Item that should be drawn.
	/// </summary>

	protected override InvGameItem observedItem
	{
		get {
			// With no storage the slot shows empty, and Replace hands the same item back, so
			// nothing is lost.
			return (storage != null) ? storage.GetItem(slot) : null;

        }
	}

	/// <summary>
	/// Replace the item in the current storage with specified storage.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
