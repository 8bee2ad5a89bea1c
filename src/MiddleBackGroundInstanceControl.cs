/*
 * Keeps the middle background layer scrolling without end. BackGroundInstance calls
 * InstanceMiddleBackGround with its x plus 48.6 when it reaches x <= -9, and then destroys itself.
 * Each call spawns the next of ten MiddleBackGround prefabs and parents it under
 * MiddleBackGroundParent. The private counter i carries the cycle from one call to the next.
 */
using UnityEngine;

public class MiddleBackGroundInstanceControl : MonoBehaviour {

	private GameObject target;
	private Vector3 spawnPosition;
	/// <summary>
	/// Starts at 2, so the first spawn is MiddleBackGround_2, and the order is then 2..10, 1, 2, …
	/// </summary>
	private int i =2;
	public void InstanceMiddleBackGround(float x)
	{
		// z is 8 here, against 9 for the far background layer; only x changes between pieces.
		spawnPosition = new Vector3(x,0.27f, 8f);
		// i stays within 1..10 because of the wrap below, so some case always runs.
		switch(i)
		{
			case 1:
				target = Instantiate(GM.Me().GL.MiddleBackGround_1,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 2:
				target = Instantiate(GM.Me().GL.MiddleBackGround_2,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 3:
				target = Instantiate(GM.Me().GL.MiddleBackGround_3,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 4:
				target = Instantiate(GM.Me().GL.MiddleBackGround_4,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 5:
				target = Instantiate(GM.Me().GL.MiddleBackGround_5,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 6:
				target = Instantiate(GM.Me().GL.MiddleBackGround_6,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 7:
				target = Instantiate(GM.Me().GL.MiddleBackGround_7,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 8:
				target = Instantiate(GM.Me().GL.MiddleBackGround_8,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 9:
				target = Instantiate(GM.Me().GL.MiddleBackGround_9,spawnPosition,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
			case 10:
			target = Instantiate(GM.Me().GL.MiddleBackGround_10,spawnPosition,Quaternion.identity) as GameObject;
			target.transform.parent = GM.Me().GL.MiddleBackGroundParent.transform;
				break;
		}
		// Example: after piece 10 is spawned, i reaches 11 and is reset to 1.
		i++;
		if(i >= 11)
		{
			i = 1;
		}
	}
}
