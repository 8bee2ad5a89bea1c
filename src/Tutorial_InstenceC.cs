/*
 * Spawns the next tutorial map block at a given x, choosing the prefab from
 * Tutorial_GaMeSceneControl.Ins and parenting the clone under MapParent. Tutorial_GroundIn calls
 * it once per block, when that block reaches x -7, passing an x 20.57 units further on. As a
 * result, the current lesson step decides what terrain comes next.
 */
using UnityEngine;
public sealed class Tutorial_InstenceC : Singleton<Tutorial_InstenceC>
{

    Vector3 ground_Position;
    GameObject target;

    public void InstanceMap(float ground_x)
    {
        // Blocks sit at y 0 and z 0, and only x comes from the caller. For example, a block at
        // -7.0 passes 13.57.
        ground_Position = new Vector3(ground_x, 0, 0);
        // Ins does not map to the block of the same number. 1 uses Map_block_1, both 2 and 5 use
        // Map_block_10, 3 and 4 use Map_block_2 and Map_block_3, and 6 to 11 use Map_block_4 to
        // Map_block_9. Any other Ins spawns nothing and leaves target holding the previous clone.
        switch (Singleton<Tutorial_GaMeSceneControl>.Instance.Ins)
        {
            // Ins starts at 1, so blocks spawned before the first lesson step is passed are
            // Map_block_1.
            case 1:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_1, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 2:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_10, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 3:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_2, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 4:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_3, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 5:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_10, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 6:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_4, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 7:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_5, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 8:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_6, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 9:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_7, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            case 10:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_8, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;
            // Ins 11 is set by WinstatControl when the player enters its trigger.
            case 11:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.Map_block_9, ground_Position, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MapParent.transform;
                break;

        }
    }


    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
