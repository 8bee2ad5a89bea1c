/*
 * Plays a hit animation half a second after spawning. MalinHitRock breaks the rock held in
 * UC.Obstacle, plays a break sound chosen by scene, shakes the camera for one second and then
 * snaps it to a fixed position, and destroys this object after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreenControl : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        StartCoroutine("BuleKuaida");
    }

    IEnumerator BuleKuaida()
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<Animator>().SetBool("GreenHit", true);
    }

    IEnumerator CameraMove2()
    {
        GM.Me().UC.camera2d.GetComponent<CameraShake>().enabled = true;
        yield return new WaitForSeconds(1f);// 等待
        GM.Me().UC.camera2d.GetComponent<CameraShake>().enabled = false;
        GM.Me().UC.camera2d.transform.position = new Vector3(6.293037f, 0f, -50f);
    }

    void MalinHitRock()
    {
        GM.Me().UC.Obstacle.GetComponent<Animator>().SetBool("BreackRock", true);
        // Level_01, Level_03 and Level_04 use the sound from GL; every other scene uses the one
        // from L2GL.
        if (GM.Me().UC.sceneName == "Level_01" || GM.Me().UC.sceneName == "Level_03" || GM.Me().UC.sceneName == "Level_04")
        {
            GM.Me().GL.destoryAudio.Play();
        }
        else
        {
            GM.Me().L2GL.destorySource.Play();
        }
        // CameraMove2 finishes at 1 second, before the 2 second destroy would cut it off.
        StartCoroutine("CameraMove2");
        StartCoroutine("DestoryHit");
    }

    IEnumerator DestoryHit()
    {
        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject);
    }
}
