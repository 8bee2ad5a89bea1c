using UnityEngine;

/// <summary>
/// Equipment slot should be placed in its own dedicated clipping panel for proper cropping, which will make it rather self-explanatory.
/// The panel for the equipment should ideally be transparent.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Without equipment the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment the incoming item is handed back unchanged, so nothing is stored.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
