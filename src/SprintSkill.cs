/*
 * Runs the level one sprint. For three seconds, or until stop_IEnumerator is seen, the player has
 * no collider and no physics response, the sprint animation and halo show, and NPC.flag and
 * GS.back_moveSpeed are raised to 10. Afterwards they are set to 0 and 5, and this object is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冲锋技能
/// </summary>
public class SprintSkill : MonoBehaviour {

    public void SprintSkillControl()
    {
        GM.Me().UC.player.GetComponent<BoxCollider2D>().enabled = false;
        GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = true;
        GM.Me().GL.player_anim.SetBool("Sprint", true);
        GM.Me().GL.Super_sprint_Halo.SetActive(true);
        GM.Me().NPC.flag = 10;
        GM.Me().GS.back_moveSpeed = 10;
        StartCoroutine("SprintSkill_End");
    }

    IEnumerator SprintSkill_End()
    {
        float time = 0;
        // Six half-second waits make up the three seconds.
        while (time < 3)
        {
            if (GM.Me().UC.stop_IEnumerator)
            {
                break;
            }
            yield return new WaitForSeconds(0.5f);
            time += 0.5f;
        }
       
        GM.Me().GL.player_anim.SetBool("Sprint", false);
        GM.Me().GL.player.GetComponent<BoxCollider2D>().enabled = true;
        GM.Me().GL.player.GetComponent<Rigidbody2D>().isKinematic = false;
        GM.Me().GL.Super_sprint_Halo.SetActive(false);
        GM.Me().NPC.flag = 0;
        GM.Me().GS.back_moveSpeed = 5f;
        Destroy(this.gameObject);
    }
}
