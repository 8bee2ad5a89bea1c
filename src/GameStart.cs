/*
 * Sets up a level on start and drives its per-frame loop. Start copies scene references from
 * GM.Me().GL into GM.Me().UC, marks the player alive and sets zhuziNum by scene name. Update calls
 * PM, NPC and the background scroll only while alive and unpaused, and runs a one-shot cleanup
 * after a revive, keyed on Resurrectionskills.ResurrectionEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameStart : MonoBehaviour
{
    private static Dictionary<string, int> dj;
    public float back_moveSpeed = 130f;


    // Use this for initialization
    void Start()
    {
        LoadingTest.NextLevelName = GM.Me().UC.nextLevel;
        GM.Me().UC.gameScene = GM.Me().GL.gameScene.gameObject;
        GM.Me().UC.ui_Root = GM.Me().GL.ui_Root;
        GM.Me().UC.player = GM.Me().GL.player.gameObject;
        GM.Me().UC.alive = true;
        // Starting at true keeps the revive cleanup in Update from running before any revive has
        // cleared the flag.
        Resurrectionskills.ResurrectionEnd = true;
        InitZhuziNum();
    }
    
    private void InitZhuziNum()
    {
        // Level_01 gives 10, Level_03 gives 30 and Level_04 gives 40; any other scene name leaves
        // zhuziNum as it was.
        switch (GM.Me().UC.sceneName)
        {
            case "Level_01":
                GM.Me().UC.zhuziNum = 10;
                break;
            case "Level_03":
                GM.Me().UC.zhuziNum = 30;
                break;
            case "Level_04":
                GM.Me().UC.zhuziNum = 40;
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause)
        {
            GM.Me().PM.Player_EnterWater();
            GM.Me().NPC.PlayerStatus(GM.Me().GL.camera2d);
            GM.Me().GSC.BackMove(back_moveSpeed);
        }
        // WhiteBallControl sets this flag to false. This block hides the revive effects, starts
        // the 2 second timer that turns the halo off, and sets the flag back to true, so it runs
        // once per revive.
        if (!Resurrectionskills.ResurrectionEnd)
        {
            StartCoroutine("wudishijian");
            //用复活的时间计时
            GM.Me().GL.Angle.SetActive(false);
            GM.Me().GL.whiteBall.SetActive(false);
            GM.Me().GL.AngleLight.SetActive(false);
            if (GM.Me().LWC.memeda)
            {
                // The wave moves 6 units left only while LWC.memeda is set, and clearing it means
                // one revive shifts it once.
                GM.Me().GL.Level1_wave.transform.position = new Vector3(
                GM.Me().GL.Level1_wave.transform.position.x - 6, GM.Me().GL.Level1_wave.transform.position.y, GM.Me().GL.Level1_wave.transform.position.z);
                GM.Me().LWC.memeda = false;
            }
            Resurrectionskills.ResurrectionEnd = true;
        }
    }

    IEnumerator wudishijian()
    {
        yield return new WaitForSeconds(2f);
        GM.Me().GL.Invincible_Halo.SetActive(false);
    }
}
