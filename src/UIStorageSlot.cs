using UnityEngine;

/// <summary>
/// Inventory slot is a UI element worth creating a separate script for, as it handles everything there is to be done.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into storage, passed to both GetItem and Replace.
	/// </summary>
	public int slot;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage the item is returned untouched and stays with the caller.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
