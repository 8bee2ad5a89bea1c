/*
 * Each obstacle sets UC.Obstacle and clears UC.can_run in Start, then polls until the player is
 * within 6 units on x. Meet then pauses the run, shakes the camera for 0.2 seconds, starts the
 * rock animation and opens the enemy UI.
 */
using UnityEngine;
using System.Collections;

public class Level_02_MeetPlayer : MonoBehaviour
{

    void Start()
    {
        GM.Me().UC.can_run = false;
        GM.Me().UC.Obstacle = this.gameObject.transform;
    }
    void Update()
    {
        if (!GM.Me().UC.can_run)
        {
            // Example: player at x 10, obstacle at 15, gap 5 <= 6, so it meets.
            if (Mathf.Abs(GM.Me().UC.player.transform.position.x - this.gameObject.transform.position.x) <= 6)
            {
                GM.Me().UC.can_run = true;
                Meet();
            }
        }

    }


    void Meet()
    {
        // can_run takes the condition's value; when it is false, Update keeps retrying each frame
        // while the player stays in range.
        if (GM.Me().UC.can_run = (!GM.Me().UC.arScene && GM.Me().UC.alive == true))
        {
            GM.Me().UC.zhuziNum++;
            // The obstacle met becomes the current one, even if a later one has started since.
            GM.Me().UC.Obstacle = this.gameObject.transform;
            GM.Me().UC.b_Pause = true;
            GM.Me().UC.stop_IEnumerator = true;
            StartCoroutine("Level_02_CameraMove");
            GM.Me().UC.Obstacle.GetComponent<Animator>().SetBool("FollowerRockMove", true);
            GM.Me().UC.arScene = true;
            GM.Me().UC.EnemyUI();         
        }
    }

    IEnumerator Level_02_CameraMove()
    {
        GM.Me().L2GL.camera2d.GetComponent<CameraShake>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        GM.Me().L2GL.camera2d.GetComponent<CameraShake>().enabled = false;
    }
}
