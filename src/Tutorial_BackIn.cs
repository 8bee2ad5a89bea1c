/*
 * Spawns background prefabs one at a time, cycling through the ten BackGround_n prefabs held by
 * Tutorial_GameObjectList and parenting each clone under its BackGroundParent. The counter i
 * persists between calls, so each call picks the next prefab in turn, and the caller supplies only
 * the x position.
 */
using UnityEngine;
public sealed class Tutorial_BackIn : Singleton<Tutorial_BackIn>
{
    /// <summary>
    /// Index of the prefab the next call uses. Starting at 2 means the first call clones
    /// BackGround_2, and BackGround_1 first appears on the tenth call.
    /// </summary>
    int i = 2;
    GameObject target;
    Vector3 spawnPosition;
    public void InstanceBackGround(float x)
    {
        // y 0.27 and z 9 are fixed and only x varies. The z of 9 keeps this layer at a different
        // depth from the middle layer, which spawns at z 8.
        spawnPosition = new Vector3(x, 0.27f, 9f);
        // The prefab fields are typed Object, so each clone is cast with as GameObject before it
        // is reparented. A value of i outside 1 to 10 would match no case, and the wrap below
        // keeps i in that range.
        switch (i)
        {
            case 1:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_1, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 2:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_2, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 3:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_3, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 4:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_4, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 5:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_5, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 6:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_6, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 7:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_7, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 8:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_8, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 9:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_9, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
            case 10:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.BackGround_10, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.BackGroundParent.transform;
                break;
        }
        // Assignment binds last, so this reads i = (i + 1 >= 11) ? 1 : i + 1. From 10 the next
        // value is 1, and otherwise i just increments, giving the cycle 2 to 10, then 1, 2 and on.
        i=i+1 >= 11 ? 1 : i+1;
       
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
