using UnityEngine;

/// <summary>
/// This script should be attached to every item attachment point that needs to change its prefab based on the character's equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Slot affected by this attachment point.
	/// Every piece of equipment coming from this slot will be parented to this transform.
	/// </summary>

	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach a new child game object, destroying the previous one if necessary.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the current prefab again does nothing and returns the existing child. Passing
		// null only destroys the old child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old child is destroyed before the new one is created, so at most one is kept.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform myTrans = mChild.transform;
				// Local values are reset after parenting, so the child sits exactly on this point
				// at unit scale.
				myTrans.parent = t;
				myTrans.localPosition = Vector3.zero;
				myTrans.localRotation = Quaternion.identity;
				myTrans.localScale = Vector3.one;
			}
		}
		// Returns null once the prefab is null.
		return mChild;
	}
}
