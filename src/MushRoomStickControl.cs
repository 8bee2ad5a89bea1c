/*
 * A bounce mushroom that is solid only when the player is above it. When the object named Player
 * collides during a fall bounce, it sets the static can_Bounce, plays mushJump and sets NPC.flag
 * to 1. A quick fall also sets the jump height to 8.
 */
using UnityEngine;
using System.Collections;

public sealed class MushRoomStickControl : Singleton<MushRoomStickControl> {

	public static bool can_Bounce;
	public Animator mushRoomanim;
	public float Int = 1.4f;
	void OnCollisionEnter2D(Collision2D sender)
	{
		if(sender.gameObject.name.Equals("Player"))
		{
			if(GM.Me().NPC.fall_Bounce)
			{
				can_Bounce = true;
				mushRoomanim.SetBool("mushJump",true);
				GM.Me().NPC.flag = 1;
			}
			else if(GM.Me().NPC.quickfall_Bounce)
			{
				can_Bounce = true;
				GM.Me().NPC.flag = 1;
				mushRoomanim.SetBool("mushJump",true);
				GM.Me().NPC.jump_height = 8f;
			}
		}
	}
	void Update()
	{
		// Example: with the mushroom at y = 0 and Int 1.4, the collider is solid only while the
		// player's y is above 1.9; otherwise it is a trigger the player can pass through.
		if(GM.Me().GL.player.transform.position.y -0.5f > transform.position.y+Int)
		{
			gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
		}
		else
		{
			gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}

	IEnumerator mushAnima()
	{
		yield return new WaitForSeconds(1f);
		mushRoomanim.SetBool("mushJump",false);
	}
	void OnDestroy()
	{
		OnApplicationQuit ();
	}
}
