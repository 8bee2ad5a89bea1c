/*
 * Keeps the far background layer scrolling without end by spawning a new piece each time an old
 * one leaves the screen. Back2GroundInstance calls InstanceBackGround with its own x plus 48.6
 * once it reaches x <= -9, and then destroys itself. Each call spawns the next of ten prefabs from
 * GM.Me().GL and parents it under BackGroundParent. The counter i carries the cycle from one call
 * to the next.
 */
using UnityEngine;

public class BackGroundInstancControl : MonoBehaviour {

	private GameObject target;
	private Vector3 spawnPosition;
	/// <summary>
	/// Starts at 2, so the first call spawns BackGround_2 and the order runs 2, 3, …, 10, 1, 2, …
	/// from there.
	/// </summary>
	private int i =2;
	public void InstanceBackGround(float x)
	{
		// Only x varies between pieces; y 0.27 and z 9 are the same for every background piece.
		spawnPosition = new Vector3(x,0.27f, 9f);
		// i is private and wrapped below, so it stays within 1..10 and one case always matches.
		switch(i)
		{
			case 1:
				target = Instantiate(GM.Me().GL.BackGround_1,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 2:
				target = Instantiate(GM.Me().GL.BackGround_2,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 3:
				target = Instantiate(GM.Me().GL.BackGround_3,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 4:
				target = Instantiate(GM.Me().GL.BackGround_4,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 5:
				target = Instantiate(GM.Me().GL.BackGround_5,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 6:
				target = Instantiate(GM.Me().GL.BackGround_6,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 7:
				target = Instantiate(GM.Me().GL.BackGround_7,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 8:
				target = Instantiate(GM.Me().GL.BackGround_8,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 9:
				target = Instantiate(GM.Me().GL.BackGround_9,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
			case 10:
			target = Instantiate(GM.Me().GL.BackGround_10,spawnPosition,Quaternion.identity) as GameObject;
			target.transform.parent = GM.Me().GL.BackGroundParent.transform;
				break;
		}
		// Example: after BackGround_10 is spawned, i becomes 11, which wraps to 1 for the next
		// call.
		i++;
		if(i >= 11)
		{
			i = 1;
		}
	}
}
