/*
 * A trigger that clears obstacles, running the same checks when a collider enters and when it
 * leaves. For Stone, it hides the parent and plays the stone sound. For colliders tagged Obstacle1
 * or Obstacle2, one named GameObject is hidden along with its parent, and any other is destroyed.
 * For Wood, it hides both the collider and its parent.
 */
using UnityEngine;

public class PowerdashStrickControl : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D sender)
	{
		if(sender.gameObject.name.Equals("Stone"))
		{
			// The Stone collider sits on a child, so deactivating the parent hides the whole
			// stone.
			sender.gameObject.transform.parent.gameObject.SetActive(false);
			//破坏石头音效
			GM.Me().GL.stone_source.clip = GM.Me().GL.Destroy_stone_audio;
			GM.Me().GL.stone_source.Play();
		}
		if(sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2")){
			if(sender.gameObject.name.Equals("GameObject"))
			{
				sender.gameObject.SetActive(false);
				sender.gameObject.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				// Deactivating first hides it at once, since Destroy only takes effect at the end
				// of the frame.
				sender.gameObject.SetActive(false);
				Destroy(sender.gameObject);
			}
		}
		if(sender.gameObject.name.Equals("Wood"))
		{
			sender.gameObject.SetActive(false);
			sender.gameObject.transform.parent.gameObject.SetActive(false);			
		}
	}

	/// <summary>
	/// Repeats OnTriggerEnter2D's handling for colliders leaving the trigger.
	/// </summary>
	void OnTriggerExit2D(Collider2D sender)
	{
		if(sender.gameObject.name.Equals("Stone"))
		{
			sender.gameObject.transform.parent.gameObject.SetActive(false);
			//破坏石头音效
			GM.Me().GL.stone_source.clip = GM.Me().GL.Destroy_stone_audio;
			GM.Me().GL.stone_source.Play();
		}
		if(sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
		{
			if(sender.gameObject.name.Equals("GameObject"))
			{
				sender.gameObject.SetActive(false);
				sender.gameObject.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				sender.gameObject.SetActive(false);
				Destroy(sender.gameObject);
			}
		}

		if(sender.gameObject.name.Equals("Wood"))
		{
			sender.gameObject.SetActive(false);
			sender.gameObject.transform.parent.gameObject.SetActive(false);			
		}
	}
}
