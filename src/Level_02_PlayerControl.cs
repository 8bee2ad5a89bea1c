/*
 * Per-frame player input for level 2, called from Level_02_GameStart only while alive and
 * unpaused.
 */
using UnityEngine;

public class Level_02_PlayerControl : MonoBehaviour {

    /// <summary>
    /// 0 applies the swim pose then moves to 1; 1 waits for Space or a tap to push up and return to
    /// 0; 2 dives until the dive coroutine resets it to 0.
    /// </summary>
    public int flag = 0;
    public void Level_02_Player(Camera camera2d)
    {

            if (flag == 0)
            {
                GM.Me().L2PM.Swimming();
                GM.Me().L2GL.PlayerAnim.SetBool("Wave", false);
                flag = 1;
            }
            else if (flag == 1)
            {

                if (Input.GetKeyDown(KeyCode.Space) || GM.Me().GSC.FingerControl_Down(camera2d))
                {
                    GM.Me().L2GL.PlayerAnim.SetBool("Wave", true);
                    GM.Me().L2PM.UpSwimming();
                    flag = 0;
                }
            }
            else if (flag == 2)
            {
                GM.Me().L2PM.QuickSwimFall();
            }

            // Swipe down or Q starts a dive, except while diving, at 10 or riding a wave.
            if (flag != 2 && flag !=10 && !Waves_Control.is_wave)
            {
                if (GM.Me().GSC.FingerControl_Decline(camera2d) || Input.GetKeyDown(KeyCode.Q))
                {
                    flag = 2;
                }
            }
    }
}
