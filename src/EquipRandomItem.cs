using UnityEngine;

/// <summary>
/// Very simple script example that shows how to equip a random item just by clicking on this object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only the first database is used, and the list position doubles as the item ID.
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		
		if (items.Count == 0) return;

		int qc = 12;

		// Integer Random.Range excludes Count, so index stays within 0..Count-1.
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		InvGameItem gi = new InvGameItem(index, bi);

		// Randomize the quality and item level
		gi.quality = (InvGameItem.Quality)Random.Range(0, qc);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Equip the item
		equipment.Equip(gi);
	}
}
