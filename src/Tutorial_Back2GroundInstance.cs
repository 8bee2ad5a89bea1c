/*
 * The new tile's x is counted from this tile's actual x, so overshooting to -9.2 asks for 39.4 and
 * the 48.6 spacing holds.
 */
using UnityEngine;

/// <summary>
/// 新手教学远景块：滚过 x -9 后，让远景生成器在 48.6 之外补下一块，然后移除自己
/// </summary>
public class Tutorial_Back2GroundInstance : MonoBehaviour {

	void Update () {
		if(transform.position.x <= -9f)
		{
			Singleton<Tutorial_BackIn>.Instance.InstanceBackGround(transform.position.x + 48.6f);
			Destroy(gameObject);
		}
	}
}
