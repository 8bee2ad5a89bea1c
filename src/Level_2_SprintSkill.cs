/*
 * Runs the sprint for level two. It turns off the player's collider and physics response, plays
 * the sprint animation and halo, and sets L2PC.flag and L2GS.back_moveSpeed to 10 for three
 * seconds before resetting them. Unlike SprintSkill, this object is not destroyed at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冲锋技能
/// </summary>
public class Level_2_SprintSkill : MonoBehaviour
{
    /// <summary>
    /// True only while the sprint coroutine is running.
    /// </summary>
    public bool sprintSkill = false;
    public void Level_2_SprintSkillControl()
    {
        GM.Me().UC.player.GetComponent<BoxCollider2D>().enabled = false;
        GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = true;
        sprintSkill = true;
        GM.Me().L2GL.PlayerAnim.SetBool("Sprint", true);
        GM.Me().L2GL.Super_sprint_Halo.SetActive(true);
        GM.Me().L2PC.flag = 10;
        GM.Me().L2GS.back_moveSpeed = 10;
        StartCoroutine("SprintSkill_End");
    }

    IEnumerator SprintSkill_End()
    {
        float time = 0;
        while (time < 3)
        {
            if (GM.Me().UC.stop_IEnumerator)
            {
                break;
            }
            yield return new WaitForSeconds(0.5f);
            time += 0.5f;
        }
       
        GM.Me().L2GL.PlayerAnim.SetBool("Sprint", false);
        GM.Me().UC.player.GetComponent<BoxCollider2D>().enabled = true;
        GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = false;
        sprintSkill = false;
        GM.Me().L2GL.Super_sprint_Halo.SetActive(false);
        GM.Me().L2PC.flag = 0;
        // These are fixed values, flag 0 and speed 5, not whatever they held before the sprint.
        GM.Me().L2GS.back_moveSpeed = 5f;
    }
}
