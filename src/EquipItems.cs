using UnityEngine;

/// <summary>
/// Very simple script example that shows how to equip a bunch of items initially.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Array of item IDs that will be arbitrarily equipped.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds the equipment component if it is missing, so the items always have a target.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Integer Random.Range excludes the maximum, so quality falls in 0..11.
			int qc = 12;

			for (int b = 0, bmax = itemIDs.Length; b < bmax; ++b)
			{
				int index = itemIDs[b];
				InvBaseItem bi = InvDatabase.FindByID(index);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(index, bi);
					gi.quality = (InvGameItem.Quality)Random.Range(0, qc);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + index);
			}
		}
		// Removes itself after one pass, even when itemIDs is empty, so this runs only once.
		Destroy(this);
	}
}
