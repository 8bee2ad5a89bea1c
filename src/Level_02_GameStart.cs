/*
 * Drives level 2 each frame. Start copies the scene's player, UI root and scene object into the
 * shared UC controller. Update handles test keys and the sprint swipe, scrolls and runs player
 * input while alive and unpaused, and does a one-time cleanup after a resurrection. Pausing
 * freezes the player by making its body kinematic.
 */
using UnityEngine;
using System.Collections;

public class Level_02_GameStart : MonoBehaviour {

    public float back_moveSpeed = 3;

    void Start()
    {
        // The loading scene reads this static name to know which level to load next.
        LoadingTest.NextLevelName = GM.Me().UC.nextLevel;
        GM.Me().UC.alive = true;
        GM.Me().UC.gameScene = GM.Me().L2GL.GameSceneObject;
        GM.Me().UC.ui_Root = GM.Me().L2GL.ui_Root;
        GM.Me().UC.player = GM.Me().L2GL.Player;
        GM.Me().UC.zhuziNum = 20;
    }

    void Update () 
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
       
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            GM.Me().UC.ARDefeat();
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            GM.Me().UC._resurrection.ResurrectionControl();
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            GM.Me().UC.InvincibleARSuccess();
        }
        // The early return ends Update for the frame when the sprint isn't ready, so scrolling,
        // player input and the resurrection check also wait a frame.
        if (Input.GetKeyDown(KeyCode.A) || GM.Me().GSC.FingerControl_Translate(GM.Me().L2GL.camera2d))
        {
            if (!Singleton<UILevel2Common>.Instance.flyReady) return;
            Singleton<UILevel2Common>.Instance.ResetFly();
            GM.Me().UC.SprintSkillARSuccess();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            GM.Me().UC.GoldX2ARSuccess();
        }

        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause)
        {
            if (!GM.Me().UC._L2sprint.sprintSkill)
                GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().isKinematic = false;
            Singleton<Level_2_gameControl>.Instance.BackMove(back_moveSpeed);
            GM.Me().L2PC.Level_02_Player(GM.Me().L2GL.camera2d);
        }
        else if (GM.Me().UC.b_Pause)
        {
            GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        // ResurrectionEnd false marks a resurrection just done: the halo goes off two seconds
        // later, obstacle colliders come back, and setting the flag true makes the block run once.
        if (!Resurrectionskills.ResurrectionEnd) {
            StartCoroutine("Level_02_wudishijian");
            GM.Me().CG.Angle.SetActive(false);
            GM.Me().CG.whiteBall.SetActive(false);
            GM.Me().CG.AngleLight.SetActive(false);
            GM.Me().L2PM.Playerlife();
            Resurrectionskills.ResurrectionEnd = true;
        }
    }

    IEnumerator Level_02_wudishijian()
    { 
        yield return new WaitForSeconds(2);
        GM.Me().L2GL.Invincible_Halo.SetActive(false);
    }

}
