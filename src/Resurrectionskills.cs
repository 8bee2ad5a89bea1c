/*
 * Runs the revive sequence. ResurrectionControl leaves the AR scene and, half a second later,
 * shows the white ball and starts its animation. WhiteBallControl then places the player, restores
 * physics, life and unpaused play, and restarts the background music. WhiteBallControl clears the
 * static ResurrectionEnd, and GameStart.Update runs its cleanup once and sets it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 复活
/// </summary>
public class Resurrectionskills : MonoBehaviour
{
    /// <summary>
    /// Because the field is static, one value is shared by all instances. False means a revive has
    /// placed the player and is waiting for GameStart's cleanup.
    /// </summary>
    public static bool ResurrectionEnd = false;

    /// <summary>
    ///复活
    /// </summary>
    public void ResurrectionControl()
    {
        GM.Me().UC.arScene = false;
        AngleControl();
    }
    IEnumerator Resurrection()
    {
        yield return new WaitForSeconds(1f);
        GM.Me().CG.Angle.SetActive(true);
        GM.Me().CG.angleAnim.SetBool("angle", true);
    }

    public void AngleControl()
    {
        StartCoroutine("I_AngleControl");
    }
    IEnumerator I_AngleControl()
    {
        yield return new WaitForSeconds(0.5f);
        GM.Me().CG.whiteBall.SetActive(true);
        GM.Me().CG.angleAnim.SetBool("angle", false);
        GM.Me().CG.whiteBallAnim.SetBool("WhitBall", true);
    }

    /// <summary>
    /// Puts the player back at a fixed spot for each scene, with the halo on; any scene other than
    /// Level_01 or Level_02 uses the level one halo.
    /// The swimmer is also stopped, so that its death bounces do not carry it on.
    /// </summary>
    public void WhiteBallControl()
    {
        ResurrectionEnd = false;
        if (GM.Me().UC.sceneName.Equals("Level_02"))
        {
            GM.Me().L2GL.Invincible_Halo.SetActive(true);
            // Only x and y are fixed per scene; z keeps the player's current value.
            GM.Me().UC.player.transform.position = new Vector3(3.76f, 0, GM.Me().UC.player.transform.position.z);
            GM.Me().UC.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        else if (GM.Me().UC.sceneName.Equals("Level_01"))
        {
            GM.Me().GL.Invincible_Halo.SetActive(true);
            GM.Me().UC.player.transform.position = new Vector3(2.61f, 3.1f, GM.Me().UC.player.transform.position.z);
        }
        else
        {
            GM.Me().GL.Invincible_Halo.SetActive(true);
            GM.Me().UC.player.transform.position = new Vector3(3.35f, 3.1f, GM.Me().UC.player.transform.position.z);
        }

        if (GM.Me().UC.sceneName.Equals("Level_02"))
        {
            GM.Me().L2GL.sbfish.transform.position = new Vector3(GM.Me().L2GL.sbfish.transform.position.x - 6, GM.Me().L2GL.sbfish.transform.position.y, GM.Me().L2GL.sbfish.transform.position.z);
            GM.Me().L2GL.sbfish.GetComponent<BoxCollider2D>().isTrigger = false;
        }

        GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = false;
        GM.Me().UC.alive = true;
        // Setting alive and clearing b_Pause lets GameStart.Update resume its per-frame calls on
        // the next frame.
        GM.Me().UC.b_Pause = false;
        GM.Me().CG.whiteBallAnim.SetBool("WhitBall", false);
        GM.Me().CG.player_anim.SetBool("Die",false);
        // Stopping first makes the music restart from the beginning of bgSoundClip, and it then
        // loops.
        GM.Me().CG.bgSound.Stop();
        GM.Me().CG.bgSound.clip = GM.Me().CG.bgSoundClip;
        GM.Me().CG.bgSound.loop = true;
        GM.Me().CG.bgSound.Play();
    }
}
