using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is an example script showing how you can equip a random item on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		InvDatabase[] databases = InvDatabase.list;
		if (databases == null || databases.Length == 0) return;

		// Only the first database is drawn from.
		List<InvBaseItem> items = databases[0].items;
		if (items.Count == 0) return;

		int count = 12;
		// Integer Random.Range gives an index from 0 to Count - 1.
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		InvGameItem ig = new InvGameItem(index, bi);
		// Quality runs from 0 to 11, as in EquipItems.
		ig.quality = (InvGameItem.Quality)Random.Range(0, count);
		ig.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(ig);
	}
}
