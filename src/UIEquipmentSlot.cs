using UnityEngine;

/// <summary>
/// This script allows you to drag and drop item visuals to equip them.
/// </summary>
[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item that should be displayed.
	/// </summary>
	protected override InvGameItem observedItem
	{
		get {
			// With no equipment the slot shows empty, and Replace hands the same item back, so
			// nothing is lost.
			return (equipment != null) ? equipment.GetItem(slot) : null;

        }
	}

	/// <summary>
	/// Replace the item in the equipment.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
