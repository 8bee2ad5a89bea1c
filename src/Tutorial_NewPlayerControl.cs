/*
 * Runs the tutorial player's movement as a state machine kept in flag, advanced by one
 * PlayerStatus call with the 2D camera used for touch input. State 0 resets the jump and moves to
 * 1. In 1, a grounded tap or Space jumps and starts the AnimaJump2 timer, and being off the ground
 * moves to 2, which falls until landing returns to 0. State 3 is the quick fall, 4 the dash, 5
 * waits for a tap and 10 only stops the timer. After the state's own work, a downward swipe or Q
 * may enter 3, and a sideways swipe or A with full power may enter 4.
 */
using UnityEngine;
using System.Collections;

public sealed class Tutorial_NewPlayerControl : Singleton<Tutorial_NewPlayerControl> {

    /// <summary>
    /// Destruction takes the same path as application quit.
    /// </summary>
    void OnDestroy()
    {
        OnApplicationQuit();
    }

    /// <summary>
    /// Used values are 0 to 5 and 10, and any other value matches no branch.
    /// Tutorial_PlayerManager.Sprint_End_Control also sets it to 2.
    /// </summary>
    public int flag;
    public bool player_swip = false;
    public bool fall_Bounce = false;
    public bool quickfall_Bounce = false;
    /// <summary>
    /// Tutorial_Player.Jump_time reads this, so the AnimaJump2 wait follows it. State 0 puts it
    /// back to 6.
    /// </summary>
    public float jump_height = 6f;
    /// <summary>
    /// Cleared by Tutorial_PlayerManager.Sprint and set again by Sprint_End_Control, so state 4
    /// starts the dash only once, even though it runs on every call.
    /// </summary>
    public bool can_Sprint = true;

	public void PlayerStatus(Camera camera2d)
	{
        // Local, so it only blocks the switch to state 2 within the call that starts a jump.
        bool isAnimation = false;

        if (flag == 0)
        {
            jump_height = 6f;
        	Singleton<Tutorial_PlayerManager>.Instance.Run();
            isAnimation = false;
            flag = 1;
        }
        else if (flag == 1)
        {
            if (Input.GetKeyDown(KeyCode.Space)||Singleton<Tutorial_GaMeSceneControl>.Instance.FingerControl_Down(camera2d))
            {
                if(Singleton<Tutorial_Player>.Instance.Landing(Singleton<Tutorial_GameObjectList>.Instance.groundCheck,Singleton<Tutorial_GameObjectList>.Instance.groundCheck2,Singleton<Tutorial_GameObjectList>.Instance.groundCheck3))
                {

                    if (Singleton<Tutorial_GaMeSceneControl>.Instance.jumpUnLock)
                    {
                        // jumpNum only counts jumps once jump2Start is set.
                        if (Singleton<Tutorial_GaMeSceneControl>.Instance.jump2Start)
                        {
                            Singleton<Tutorial_GaMeSceneControl>.Instance.jumpNum++;                            
                        }
                        Singleton<Tutorial_GaMeSceneControl>.Instance.Jump_high_profile();
                        Singleton<Tutorial_GameObjectList>.Instance.player_source.clip = Singleton<Tutorial_GameObjectList>.Instance.jump_up_clip;
                        Singleton<Tutorial_GameObjectList>.Instance.player_source.Play();
                        Singleton<Tutorial_PlayerManager>.Instance.Jump(jump_height);
                        isAnimation = true;                      
                        // Started by name so that states 4, 5 and 10, the quick fall and the dash can
                        // stop it. Otherwise it would force flag to 2 in the middle of a dash.
                        StartCoroutine("AnimaJump2");
                    }
                    
                }
            }
            // Walking off a ledge without jumping also reaches state 2 here.
            if(!Singleton<Tutorial_Player>.Instance.Landing(Singleton<Tutorial_GameObjectList>.Instance.groundCheck,Singleton<Tutorial_GameObjectList>.Instance.groundCheck2,Singleton<Tutorial_GameObjectList>.Instance.groundCheck3)&&!(isAnimation))
            {
                flag = 2;
            }
        }
        else if (flag == 2)
        {
            Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall", false);
            Singleton<Tutorial_GaMeSceneControl>.Instance.Jump_high_profile();
            // Fall2 stays on while airborne. On landing it is swapped for Fall and the landing
            // clip plays.
            Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall2", true);
            Singleton<Tutorial_PlayerManager>.Instance.Fall();
            if (Singleton<Tutorial_Player>.Instance.Landing(Singleton<Tutorial_GameObjectList>.Instance.groundCheck,Singleton<Tutorial_GameObjectList>.Instance.groundCheck2,Singleton<Tutorial_GameObjectList>.Instance.groundCheck3)) 
            {
                Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall", true);
                Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall2", false);
                Singleton<Tutorial_GameObjectList>.Instance.player_source.clip = Singleton<Tutorial_GameObjectList>.Instance.jump_fall_clip;
                Singleton<Tutorial_GameObjectList>.Instance.player_source.Play();                
                flag= 0;
            }
        }
        else if (flag == 3)
        {
            Singleton<Tutorial_PlayerManager>.Instance.QuickFall();
            // player_swip is set true when a quick fall starts, so landing here only counts once
            // something sets it back to false.
            if (Singleton<Tutorial_Player>.Instance.Landing(Singleton<Tutorial_GameObjectList>.Instance.groundCheck, Singleton<Tutorial_GameObjectList>.Instance.groundCheck2, Singleton<Tutorial_GameObjectList>.Instance.groundCheck3) && Singleton<Tutorial_NewPlayerControl>.Instance.player_swip == false)
            {
                Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall", true);
                // Reports the landing by setting the scene's state and Ins to 5.
                Singleton<Tutorial_GaMeSceneControl>.Instance.state = 5; Singleton<Tutorial_GaMeSceneControl>.Instance.Ins = 5;              
                flag = 0;
            }
        }
        else if (flag == 4)
        {
            StopCoroutine("AnimaJump2");

            // Sprint clears can_Sprint, so later calls in state 4 only keep stopping the timer
            // until Sprint_End_Control sets flag to 2.
            if (can_Sprint)
            {
                Singleton<Tutorial_PlayerManager>.Instance.Sprint();
                Singleton<Tutorial_PlayerManager>.Instance.sprint_end_fall = false;
            }
        }
        else if (flag == 5)
        {
            // A tap or Space returns to 0, which moves on to 1 on the next call.
            if (Input.GetKeyDown(KeyCode.Space) || Singleton<Tutorial_GaMeSceneControl>.Instance.FingerControl_Down(camera2d))
            {
                flag = 0;
            }
            else
            {
                StopCoroutine("AnimaJump2");
            }
        }
        else if (flag == 10)
        {
            StopCoroutine("AnimaJump2");
        }


        // sprint_end_fall is cleared when a dash starts and set again when
        // Tutorial_PlayerManager.cameraRun ends, so no quick fall starts from the moment a dash
        // begins until it has been pulled back.
        if (flag != 3 && flag != 4 && Singleton<Tutorial_PlayerManager>.Instance.sprint_end_fall == true && Singleton<Tutorial_GaMeSceneControl>.Instance.QucklyFallUnLock)
        {
            if (Singleton<Tutorial_GaMeSceneControl>.Instance.FingerControl_Decline(camera2d) || Input.GetKeyDown(KeyCode.Q))
            {
                player_swip = true;
                Singleton<TutorialCube>.Instance.TutorialPanelEnd(2);
                flag = 3;
                // A jump's timer would otherwise set flag 2 in the middle of the quick fall.
                StopCoroutine("AnimaJump2");
            }
        }
        
        if (flag != 4 && Singleton<Tutorial_GaMeSceneControl>.Instance.sprintUnlock)
        {
            // Scene states 8, 9 and 10 block the dash.
            if(Singleton<Tutorial_GaMeSceneControl>.Instance.state != 8 && Singleton<Tutorial_GaMeSceneControl>.Instance.state != 9 && Singleton<Tutorial_GaMeSceneControl>.Instance.state != 10)
            {
                if (Singleton<Tutorial_GaMeSceneControl>.Instance.FingerControl_Translate(camera2d) || Input.GetKeyDown(KeyCode.A))
                {
                    // Needs power of at least 12. ScoreAdd caps power at 12, so only a full bar of
                    // exactly 12 passes, and it is spent to 0 below.
                    if (Singleton<Tutorial_UICalling>.Instance.power - 12 >= 0)
                    {
                        flag = 4;
                        Singleton<Tutorial_GaMeSceneControl>.Instance.sprint1Finish = true;
                        Singleton<TutorialCube>.Instance.TutorialPanelEnd(3);
                        // The body collider stays off for the dash and is turned back on by
                        // Sprint_End_Control.
                        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<BoxCollider2D>().enabled = false;
                        Singleton<Tutorial_UICalling>.Instance.Sprint_Control_Bar();
                        StopCoroutine("AnimaJump2");
                        Singleton<Tutorial_UICalling>.Instance.power = 0;
                    }
                }
            }            
        }  
	}

    IEnumerator AnimaJump2()
    {
        // With jump_height 6 and gravity scale 1, the speed is √58.86 ≈ 7.67 and the wait is 7.67
        // / 9.81 ≈ 0.78 s.
        yield return new WaitForSeconds(Singleton<Tutorial_Player>.Instance.Jump_time());
        flag = 2;
        yield return 1;
    }
}
