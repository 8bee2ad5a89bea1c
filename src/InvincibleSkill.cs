/*
 * Shows the invincibility halo, then hides it after up to twelve half-second waits and destroys
 * this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 无敌技能
/// </summary>
public class InvincibleSkill : MonoBehaviour
{
    public void InvincibleSkillControl()
    {
        GM.Me().GL.Invincible_Halo.SetActive(true);
        StartCoroutine("InvincibleSkill_End");
    }

    IEnumerator InvincibleSkill_End()
    {
        float time = 0;
        while (time < 6)
        {
            // The flag is checked before each wait, so setting stop_IEnumerator ends the halo
            // within half a second instead of six.
            if (GM.Me().UC.stop_IEnumerator)
            {
                break;
            }
            yield return new WaitForSeconds(0.5f);
            time += 0.5f;
        }
        GM.Me().GL.Invincible_Halo.SetActive(false);
        Destroy(this.gameObject);
    }
}
