// Small working replacement for the UI library's inventory classes: the items, the item database,
// the equipment that attaches item prefabs, the storage, and the slot that swaps with the held item.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	readonly int id;
	readonly InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		mBaseItem = baseItem;
	}

	public InvBaseItem baseItem { get { return mBaseItem; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases in the scene.</summary>
	public static InvDatabase[] list { get { return (InvDatabase[])FindObjectsOfType(typeof(InvDatabase)); } }

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(db => db.items).FirstOrDefault(item => item.id == id);
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>Puts the item in the slot and returns the one it took off.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		// The attachment points are the game's own script, reached by name.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>())
			if (point.GetType().Name == "InvAttachmentPoint" && (InvBaseItem.Slot)point.GetType().GetField("slot").GetValue(point) == slot)
				point.GetType().GetMethod("Attach").Invoke(point, new object[] { item != null ? item.baseItem.attachment : null });
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public class UIItemStorage : MonoBehaviour
{
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item held on the cursor.</summary>
	public static InvGameItem heldItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (heldItem != null || observedItem != null) heldItem = Replace(heldItem);
	}
}
