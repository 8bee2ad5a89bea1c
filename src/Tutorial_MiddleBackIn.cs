/*
 * Spawns the middle background layer, cycling through the ten MiddleBackGround_n prefabs from
 * Tutorial_GameObjectList and parenting each clone under MiddleBackGroundParent. It keeps its own
 * counter, separate from the one in Tutorial_BackIn, so the two layers advance independently. Each
 * call spawns one prefab at whatever x the caller passes.
 */
using UnityEngine;
public sealed class Tutorial_MiddleBackIn : Singleton<Tutorial_MiddleBackIn>
{
    /// <summary>
    /// Next prefab index. Starting at 2 gives the order 2 through 10 and then 1, so
    /// MiddleBackGround_1 is first used on the tenth call.
    /// </summary>
    int i = 2;
    GameObject target;
    Vector3 spawnPosition;
    public void InstanceMiddleBackGround(float x)
    {
        // z 8 puts this layer at a different depth from the clones of Tutorial_BackIn at z 9, with
        // the same fixed y of 0.27.
        spawnPosition = new Vector3(x, 0.27f, 8f);
        // Each clone is cast from Object with as GameObject before it is reparented. A value of i
        // outside 1 to 10 would match no case, and the wrap below keeps i in range.
        switch (i)
        {
            case 1:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_1, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 2:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_2, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 3:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_3, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 4:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_4, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 5:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_5, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 6:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_6, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 7:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_7, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 8:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_8, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 9:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_9, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
            case 10:
                target = Instantiate(Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGround_10, spawnPosition, Quaternion.identity) as GameObject;
                target.transform.parent = Singleton<Tutorial_GameObjectList>.Instance.MiddleBackGroundParent.transform;
                break;
        }
        // Parsed as i = (i + 1 >= 11) ? 1 : i + 1, so 9 becomes 10 and 10 wraps to 1.
        i=i+1 >= 11 ? 1 : i+1;
        
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
