/*
 * Waits for the player to come within 6 units horizontally of this rock. Unless an AR scene is
 * already active, it then pauses play, freezes the player's physics, counts the meeting in
 * zhuziNum and opens the enemy UI. UC.can_run is shared: Start clears it, the first meeting sets
 * it, and while it stays true no instance tests the distance again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeetPlayer : MonoBehaviour
{
    public ScanKey sc;
    // Use this for initialization  
    void Start()
    {
        GM.Me().UC.can_run = false;
        GM.Me().UC.Obstacle = this.gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GM.Me().UC.can_run)
        {
            // With the player at x 10 and the rock at x 15.5, the gap of 5.5 is within 6 and
            // starts the meeting.
            if (Mathf.Abs(GM.Me().UC.player.transform.position.x - this.gameObject.transform.position.x) <= 6.0f)
            {
                GM.Me().UC.can_run = true;
                Meet();
            }
        }
    }

    void Meet()
    {
        print("MeetPlayer Meet()");

        if (GM.Me().UC.can_run && !GM.Me().UC.arScene)
        {
            showMeetAr();
            print("MeetPlayer Meet()  showMeetAr");
        }
    }

    void showMeetAr()
    {
        GM.Me().UC.zhuziNum++;
        // The companion breaks UC.Obstacle, so the rock met becomes it, even if a later one has
        // started since.
        GM.Me().UC.Obstacle = this.gameObject.transform;
        this.GetComponent<Animator>().SetBool("RedRockMove", true);
        StartCoroutine("CameraMove");
        GM.Me().UC.b_Pause = true;
        // This also makes any running skill coroutine end at its next check.
        GM.Me().UC.stop_IEnumerator = true;
        GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = true;
        GM.Me().UC.arScene = true;

        StartCoroutine("JumpARscene");
    }

    IEnumerator CameraMove()
    {
        GM.Me().GL.camera2d.GetComponent<CameraShake>().enabled = true;
        yield return new WaitForSeconds(0.2f);// 等待
        GM.Me().GL.camera2d.GetComponent<CameraShake>().enabled = false;
    }

    IEnumerator JumpARscene()
    {
        GM.Me().UC.EnemyUI();

        // A yielded float is not a timed wait; Unity resumes the coroutine on the next frame,
        // after EnemyUI has already run.
        yield return 1.0f;
    }

}
