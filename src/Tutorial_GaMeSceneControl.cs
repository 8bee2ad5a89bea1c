/*
 * Holds the tutorial's progress and the per-frame helpers that Tutorial_GameStart drives: lesson
 * state, unlock flags, touch-gesture tests, the win check and layer scrolling. Tutorial_state
 * moves state forward when a score, jump, power or sprint condition is met and copies the new step
 * into Ins, which Tutorial_InstenceC reads to choose the next map block. The FingerControl methods
 * read only the first touch, share touchStartPosition and consult MouseContainCamera.
 */
using UnityEngine;
public sealed class Tutorial_GaMeSceneControl : Singleton<Tutorial_GaMeSceneControl>
{
    /// <summary>
    /// Lesson step. In Tutorial_state the branch for 5 is empty and 2 and 4 have none, so in those
    /// steps that method changes nothing.
    /// </summary>
    public int state = 1;
   
   
    public int jumpNum = 0;
   

    public bool jumpUnLock = false;
    public bool jump2Start = false;
  

    public bool QucklyFallUnLock = false;
  
    public bool AddPowerUnLock = false;

    public bool sprintUnlock = false;
    public bool add2PowerUnLock = false;
    /// <summary>
    /// Block selector read by Tutorial_InstenceC.InstanceMap. Tutorial_state sets it to the new
    /// state's number, except on the step from 9 to 10, where it stays 9.
    /// </summary>
    public int Ins = 1;


    public bool sprint1Finish = false;
    public bool sprint2Finish = false;
    Vector2 touchStartPosition;

    public void Tutorial_state()
    {
        if (state == 1)
        {
            if (Singleton<Tutorial_UICalling>.Instance.score >= 1)
            {
                state = 2;
                Ins = 2;
                Singleton<TutorialCube>.Instance.TutorialPanelEnd(0);
            }
        }
        else if (state == 3)
        {
            if (jumpNum >= 2)
            {
                state = 4;
                Ins = 4;
                Singleton<TutorialCube>.Instance.TutorialPanelEnd(1);
            }
        }
        else if (state == 5)
        {

        }
        else if (state == 6)
        {
            // Power of 12 is also the amount Tutorial_GameStart requires before it allows a
            // sprint.
            if (Singleton<Tutorial_UICalling>.Instance.power >= 12)
            {
                state = 7;
                Ins = 7;
            }
        }
        else if (state == 7)
        {
            if (sprint1Finish)
            {
                state = 8;
                Ins = 8;
            }
        }
        else if (state == 8)
        {                
            if (Singleton<Tutorial_UICalling>.Instance.power02 >= 12)
            {
                state = 9;
                Ins = 9;
            }
        }
        else if (state == 9)
        {
            if (sprint2Finish)
            {
                state = 10;
            }
        }
    }

    public bool MeetWin()
    {
        // GameObject.Find returns null until an object named Win exists, and reading .transform on
        // null then throws. The catch turns that case into false.
        try
        {
            Singleton<Tutorial_GameObjectList>.Instance.winObj = GameObject.Find("Win").transform;
            // Only the x distance counts. The player is within reach of Win when it is at most 3
            // units to either side of it on x, whatever the height.
            if (Mathf.Abs(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x - Singleton<Tutorial_GameObjectList>.Instance.winObj.transform.position.x) <= 3)
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
        
        return false;
    }
    /// <summary>
    /// Makes terrain below the player solid and terrain near or above the player passable. Example
    /// with the player at y 2: a piece at 1.0 (below 1.2) becomes solid, one at 1.9 (at least 1.8)
    /// becomes a trigger, and one at 1.5 keeps its current setting.
    /// </summary>
    public void Jump_high_profile()
    {
        GameObject[] terrains = GameObject.FindGameObjectsWithTag("Terrain1");
        for (int i = 0; i < terrains.Length; i++)
        {
            if (terrains[i].transform.position.y < Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.y - 0.8f)
            {
                terrains[i].transform.GetComponent<BoxCollider2D>().isTrigger = false;
            }
            else if (terrains[i].transform.position.y >= Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.y - 0.2f)
            {
                terrains[i].transform.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
    }
    public bool FingerControl_Down(Camera camera2d)
    {
        // The start point is zeroed on every call, not only on a new touch. FingerControl_Decline
        // measures its total drop from this same field, so calling this between a touch's Began
        // and Moved frames makes that drop relative to y 0.
        touchStartPosition = new Vector3(0, 0, 0);
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began && MouseContainCamera(camera2d))
            {
                touchStartPosition = Input.GetTouch(0).position;
                return true;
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
                    // A downward swipe is more than 10 px of total drop since the touch began, or
                    // a single-frame drop of over 10 px with less than 10 px moving sideways.
                    if (touchStartPosition.y - Input.GetTouch(0).position.y > (10f + Mathf.Epsilon) || Input.GetTouch(0).deltaPosition.y < -10f && Mathf.Abs(Input.GetTouch(0).deltaPosition.x) < 10f)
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
        if (Input.touchCount > 0 && MouseContainCamera(camera2d))
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Counts as a rightward swipe when, in this frame alone, the touch moves over 10
                // px right while its vertical change stays between -10 and 5 px. Example: a delta
                // of (12, -3) passes, while (12, 6) and (8, 0) do not.
                if (Input.GetTouch(0).deltaPosition.x > 10f && Input.GetTouch(0).deltaPosition.y > -10f && Input.GetTouch(0).deltaPosition.y < 5f)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public bool MouseContainCamera(Camera camera2d)//考虑 摄像头的长和宽
    {
        // The first rect leaves out the right 100 px, the second the top 100 px, so only the
        // top-right corner is left out. This is presumably to keep touches on screen buttons there
        // from counting as swipes.
        if (new Rect(camera2d.pixelRect.xMin, camera2d.pixelRect.yMin, camera2d.pixelRect.width - 100, camera2d.pixelRect.height).Contains(Input.mousePosition)
                       || new Rect(camera2d.pixelRect.xMin, camera2d.pixelRect.yMin, camera2d.pixelRect.width, camera2d.pixelRect.height - 100).Contains(Input.mousePosition))
        {
            return true;
        }

        return false;
    }

    public void BackMove(float back_moveSpeed)
    {
        Transform backTransform = GameObject.Find("Back").transform;
        Transform back2Transform = GameObject.Find("Back2").transform;
        Transform groundMain = GameObject.Find("GroundMain").transform;

        // Back moves at 0.8 and Back2 at 0.7 of the ground's speed, which gives parallax. With a
        // speed of 130 and a 0.02 s frame, GroundMain moves 2.6 units, Back 2.08 and Back2 1.82.
        backTransform.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.8f);
        back2Transform.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.7f);
        groundMain.Translate(Vector3.left * Time.deltaTime * back_moveSpeed);
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }

}
