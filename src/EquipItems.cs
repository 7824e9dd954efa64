using UnityEngine;

/// <summary>
/// This is an example script that will equip you with the specified items when the script is found.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Integer Random.Range excludes the top, so quality runs from 0 to 11.
			int count = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem db = InvDatabase.FindByID(id);

				if (db != null)
				{
					InvGameItem item = new InvGameItem(id, db);
					item.quality = (InvGameItem.Quality)Random.Range(0, count);
					item.itemLevel = NGUITools.RandomRange(db.minItemLevel, db.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// The component removes itself after equipping once.
		Destroy(this);
	}
}
