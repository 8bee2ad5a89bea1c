/*
 * Picks the block sequence for the current scene: 23 entries for Level_01 and Level_05, 37 for
 * Level_04, Test and Level_03, and null for any other scene.
 */
using UnityEngine;

public class InstanceArrey : MonoBehaviour {

	private int[] mapArray1;
	public int[] mapArray()
	{
		// Each call builds and returns a new array.
		if(GM.Me().UC.sceneName.Equals("Level_01") || GM.Me().UC.sceneName.Equals("Level_05"))
		{
			return new int[]{0,1,2,3,15,4,5,6,7,8,9,15,1,11,12,13,14,1,15,3,4,16,17};
		}
		else if(GM.Me().UC.sceneName.Equals("Level_04")||GM.Me().UC.sceneName.Equals("Test")|| GM.Me().UC.sceneName.Equals("Level_03")){

			return new int[]{0,1,2,3,15,4,5,6,7,8,9,15,1,11,12,13,14,1,15,3,4,6,17,4,5,15,8,7,4,3,2,1,15,3,4,16,17};
		}
		else
			return null;
	}
}
