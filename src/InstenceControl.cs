/*
 * Builds the scrolling ground from a sequence of map blocks. Awake places two blocks at x1 and x2.
 * After that, GroundInstance calls InstanceMap with its x plus 40.99 whenever a block reaches x <=
 * -20.42, so a new block appears as an old one is destroyed. mapNum walks the scene's sequence
 * from InstanceArrey, and each entry's value chooses the prefab to spawn.
 */
using UnityEngine;

public class InstenceControl : MonoBehaviour {

	private GameObject target;
	private Vector3 ground_Position;
	/// <summary>
	/// Must be assigned, and the scene must be one that mapArray lists; otherwise mapArray returns
	/// null and reading Length throws.
	/// </summary>
	public InstanceArrey arrey;
	public float x1;
	/// <summary>
	/// With the default of 2, Awake's two calls use indices 2 and 3, which hold blocks 2 and 3 in
	/// both sequences. mapNum only grows, so indices below its starting value are never used.
	/// </summary>
	public int mapNum = 2;
	/// <summary>
	/// This matches the respawn spacing: a block triggering at -20.42 gives -20.42 + 40.99 = 20.57,
	/// the same x as this second starting block.
	/// </summary>
	public float x2 = 20.57f;
	void Awake () {
		
		InstanceMap (x1);
		InstanceMap (x2);
	}

	public void InstanceMap(float ground_x)
	{
		ground_Position = new Vector3(ground_x,0,0);
		// Once the sequence is used up, no further blocks are spawned. Example: Level_01 has 23
		// entries, so indices 2..22 give 21 blocks in all.
		if (mapNum >= arrey.mapArray().Length) 
		{
			return;
		}
		// A value with no matching case spawns nothing, but mapNum still advances below.
		switch(arrey.mapArray()[mapNum])
		{
			case 0:
				target = Instantiate(GM.Me().GL.Map_block_0,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 1:
				target = Instantiate(GM.Me().GL.Map_block_1,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 2:
				target = Instantiate(GM.Me().GL.Map_block_2,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 3:
				target = Instantiate(GM.Me().GL.Map_block_3,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 4:
				target = Instantiate(GM.Me().GL.Map_block_4,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 5:
				target = Instantiate(GM.Me().GL.Map_block_5,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 6:
				target = Instantiate(GM.Me().GL.Map_block_6,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 7:
				target = Instantiate(GM.Me().GL.Map_block_7,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 8:
				target = Instantiate(GM.Me().GL.Map_block_8,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 9:
				target = Instantiate(GM.Me().GL.Map_block_9,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 10:
				target = Instantiate(GM.Me().GL.Map_block_10,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 11:
				target = Instantiate(GM.Me().GL.Map_block_11,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 12:
				target = Instantiate(GM.Me().GL.Map_block_12,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 13:
				target = Instantiate(GM.Me().GL.Map_block_13,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 14:
				target = Instantiate(GM.Me().GL.Map_block_14,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 15:
				target = Instantiate(GM.Me().GL.Map_block_15,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 16:
				target = Instantiate(GM.Me().GL.Map_block_16,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
			case 17:
				target = Instantiate(GM.Me().GL.Map_block_17,ground_Position,Quaternion.identity) as GameObject;
				target.transform.parent = GM.Me().GL.MapParent.transform;
				break;
		}
		 // Advances once per call, whether or not a block was spawned.
		 mapNum ++;
	}
}
