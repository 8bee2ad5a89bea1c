/*
 * Provides per-frame helpers for a side-scrolling level. It switches platform colliders between
 * solid and pass-through by their height against the player, reads single-finger touches as a
 * press, a downward swipe or a rightward swipe, forwards a score to coin storage, and scrolls
 * three named layers left at different rates. The touch readers share touchStartPosition, which
 * FingerControl_Down zeroes on every call. All three readers first require the pointer to lie
 * inside MouseContainCamera's region.
 */
using UnityEngine;


/// <summary>
/// 游戏场景控制
/// </summary>
public class GaMeSceneControl : MonoBehaviour
{
    /// <summary>
    /// 提高跳跃地形试图
    /// </summary>
    public void Jump_high_profile()
    {
        GameObject[] terrains = GameObject.FindGameObjectsWithTag("Terrain1");
        for (int i = 0; i < terrains.Length; i++)
        {
            // With the player at y 5, a platform at 3.9 turns solid and one at 4.9 turns into a
            // trigger; one at 4.5 lies in the band between and keeps whatever state it had.
            if (terrains[i].transform.position.y < GM.Me().GL.player.transform.position.y - 1.0f)
            {
                terrains[i].transform.GetComponent<BoxCollider2D>().isTrigger = false;
            }
            else if (terrains[i].transform.position.y >= GM.Me().GL.player.transform.position.y - 0.2f)
            {
                terrains[i].transform.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
    }

    private Vector2 touchStartPosition;
    /// <summary>
    /// 手指控制(触屏)
    /// </summary>
    /// <returns></returns>
    public bool FingerControl_Down(Camera camera2d)
    {
        touchStartPosition = new Vector3(0, 0, 0);
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (MouseContainCamera(camera2d))
                {
                    touchStartPosition = Input.GetTouch(0).position;
                    return true;
                }
            }
        }
        return false;
    }

    public bool FingerControl_Decline(Camera camera2d)
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                touchStartPosition = Input.GetTouch(0).position;
            }
            if (MouseContainCamera(camera2d))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // This parses as distance test OR (frame delta test AND small sideways delta).
                    // A finger that began at y 300 and is now at y 285 passes on distance alone,
                    // whatever its sideways motion. A single frame moving y by -12 passes only if
                    // x moved less than 10.
                    if ((touchStartPosition.y - Input.GetTouch(0).position.y) > 10f + Mathf.Epsilon || (Input.GetTouch(0).deltaPosition.y < -10) && Mathf.Abs(Input.GetTouch(0).deltaPosition.x) < 10)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public bool FingerControl_Translate(Camera camera2d)
    {
        if (Input.touchCount > 0)
        {
            if (MouseContainCamera(camera2d))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // A frame delta like (12, 3) passes, since x is above 10 and y is strictly
                    // between -10 and 5; (12, 6) fails.
                    if (Input.GetTouch(0).deltaPosition.x > 10 && Input.GetTouch(0).deltaPosition.y > -10)
                    {
                        if (Input.GetTouch(0).deltaPosition.y < 5)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 鼠标是否包含摄像机
    /// </summary>
    /// <param name="camera2d"></param>
    /// <returns></returns>
    public bool MouseContainCamera(Camera camera2d)
    {
        // The union of the pixel rect minus its right 100 pixels and the rect minus its top 100
        // pixels leaves out only the top-right 100 by 100 corner. For an 800 by 600 rect at the
        // origin, (750, 550) is outside, while (750, 100) and (100, 550) are inside.
        if (new Rect(camera2d.pixelRect.xMin, camera2d.pixelRect.yMin, (camera2d.pixelRect.width - 100), camera2d.pixelRect.height).Contains(Input.mousePosition) ||
             new Rect(camera2d.pixelRect.xMin, camera2d.pixelRect.yMin, camera2d.pixelRect.width, (camera2d.pixelRect.height - 100)).Contains(Input.mousePosition))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 结算处理
    /// </summary>
    /// <param name="score"></param>
    /// <param name="player"></param>
    public void WinOrFailConfig(int score, GameObject player)
    {
        StoreGameGold._STATUS_COIN_COUNT(score);
    }

    public void BackMove(float back_moveSpeed)
    {
        //云层（后移）
        Transform backTransform = GameObject.Find("Back").transform;
        Transform back2Transform = GameObject.Find("Back2").transform;
        Transform groundMain = GameObject.Find("GroundMain").transform;
        // Each layer moves by speed times deltaTime times its factor, so at 130 Back moves 104
        // units per second, Back2 91 and GroundMain 130. A missing name makes GameObject.Find
        // return null and the transform access above throw.
        backTransform.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.8f);
        back2Transform.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.7f);
        groundMain.Translate(Vector3.left * Time.deltaTime * back_moveSpeed);

    }
}
