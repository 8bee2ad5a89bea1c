/*
 * Each frame, once the player is 1 to 1.5 units to the right of this object and 0 to 1 unit above
 * it, this object's collider is enabled.
 */
using UnityEngine;

public sealed class FallingPathControl : Singleton<FallingPathControl> {
	
	void Update () {
		if(GM.Me().GL.player.position.x - this.transform.position.x > 1)
		{
			if(GM.Me().GL.player.position.x - this.transform.position.x < 1.5f)
			{
				if(GM.Me().GL.player.transform.position.y - this.transform.position.y <= 1)
				{
					if(GM.Me().GL.player.transform.position.y - this.transform.position.y >= 0)
					{
					   this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
					   // Turning off kinematic hands the body to physics so it starts to fall;
					   // nothing here turns it back on.
					   this.GetComponent<Rigidbody2D>().isKinematic = false;
					}
				}
			}
		}
	}
}
