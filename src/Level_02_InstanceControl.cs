/*
 * Spawns the level's floor blocks in sequence. Each InstanceMap call reads the floorArray entry at
 * index and instantiates the matching Level2_Map_block prefab from GM.Me().L2GL at the given
 * position. It parents the block under groundMain and then advances index. Awake places the first
 * two blocks, and Level_02_Ground asks for the next one each time a ground piece scrolls past
 * -40.6 before it destroys itself. UICalling.Awake overwrites index from the player's saved
 * mapBlock, and updateCurrInfo reads it back to save progress.
 */
using UnityEngine;

public class Level_02_InstanceControl : MonoBehaviour
{
	private GameObject target;
	
	public Level_02_FloorArray array;
	
	/// <summary>
	/// Position of the next floorArray entry to spawn. With the default of 2, Awake's two calls
	/// consume entries 2 and 3.
	/// </summary>
	public int index = 2;
	
	void Awake()
	{
		// The first block goes left of the origin at x = -20.57 and the second at the origin, so
		// the screen starts covered.
		Vector3 waterFloor = new Vector3(-20.57f, 0f , 0f);
		InstanceMap(waterFloor);
		InstanceMap(Vector3.zero);
	}

	public void InstanceMap(Vector3 waterFloor)
	{
		// Past the last entry the method returns without spawning or advancing. With 30 entries,
		// index 30 and every later call do nothing.
		if (index > array.floorArray.Length - 1)
		{
			return;
		}
		
		// A value outside 1–17 matches no case, so nothing spawns, but index still advances below.
		switch (array.floorArray[index])
		{
			case 1:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_1, waterFloor, Quaternion.identity) as GameObject;
				// Parenting under groundMain makes the block scroll with it, because
				// Level_2_gameControl.BackMove translates groundMain left every call.
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 2:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_2, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 3:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_3, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 4:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_4, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 5:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_5, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 6:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_6, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 7:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_7, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 8:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_8, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 9:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_9, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 10:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_10, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 11:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_11, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 12:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_12, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 13:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_13, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 14:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_14, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 15:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_15, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 16:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_16, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
			
			case 17:
				target = Instantiate(GM.Me().L2GL.Level2_Map_block_17, waterFloor, Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().L2GL.groundMain.transform;
			break;
		}
		
		index++;
	}
}
