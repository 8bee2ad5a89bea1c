/*
 * Uses the same halo timing as the level one skill but on L2GL: the halo stays for six seconds,
 * counted in half-second steps, and then this object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 无敌技能
/// </summary>
public class Level_2_InvincibleSkill : MonoBehaviour {

    public void InvincibleSkillControl()
    {
        GM.Me().L2GL.Invincible_Halo.SetActive(true);
        StartCoroutine("InvincibleSkill_End");
    }

    IEnumerator InvincibleSkill_End()
    {
        float time = 0;
        while (time < 6)
        {
            // An early stop through stop_IEnumerator is noticed only between waits, so it can come
            // up to half a second later.
            if (GM.Me().UC.stop_IEnumerator)
            {
                break;
            }
            yield return new WaitForSeconds(0.5f);
            time += 0.5f;
        }
        GM.Me().L2GL.Invincible_Halo.SetActive(false);
        Destroy(this.gameObject);
    }
}
