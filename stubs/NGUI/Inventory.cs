// Stand-in for NGUI's inventory example: item database, game items, equipment per slot, storage and item slots.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The enabled databases.
	public static InvDatabase[] list { get { return mList.ToArray(); } }

	void OnEnable() { mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in mList)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	// Puts item in its base item's slot; returns what was there (or item itself when it has no slot).
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None) return item;
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		// The slot's attachment points (the game's InvAttachmentPoint) show the item's model.
		foreach (MonoBehaviour p in GetComponentsInChildren<MonoBehaviour>())
			if (p.GetType().Name == "InvAttachmentPoint" && (InvBaseItem.Slot)p.GetType().GetField("slot").GetValue(p) == slot)
				p.GetType().GetMethod("Attach").Invoke(p, new object[] { item != null ? item.baseItem.attachment : null });
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return mItems[(int)slot]; }
}

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < mItems.Count ? mItems[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	// A tap picks up the slot's item, or puts the held one down in its place.
	void OnClick() { if (mDraggedItem != null || observedItem != null) mDraggedItem = Replace(mDraggedItem); }

	// The slot shows its item (NGUI draws its icon and name): here quality, id and level.
	void Update() { if (label != null) { InvGameItem i = observedItem; label.text = i == null ? "" : i.quality + " item " + i.baseItem.id + " level " + i.itemLevel; } }
}
