/*
 * When the Player touches it, the rope turns off its trigger, parents the player to ropePoint_01,
 * sets NPC.flag to 5 and swings to z = 50 over one second. When the swing completes and PM.ropeEnd
 * is still set, it calls EndCatchRope and sets the flag back to 0.
 */
using UnityEngine;

public class RopeControl : MonoBehaviour {

	public GameObject ropePoint_01;
	
	void OnSwingComplete () 
	{
		if(GM.Me().PM.ropeEnd)
		{
			GM.Me().PM.EndCatchRope();
			GM.Me ().NPC.flag = 0;
		}

	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.name.Equals("Player"))
		{
			GM.Me().PM.ropeEnd = true;
			// Disabling the collider makes the catch happen only once.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			collider.transform.parent = ropePoint_01.transform;
			GM.Me().NPC.flag = 5;
			iTween.RotateTo(gameObject,iTween.Hash("z",50,"time",1f,"easetype","linear","oncomplete","OnSwingComplete"));
		}
	}

}
