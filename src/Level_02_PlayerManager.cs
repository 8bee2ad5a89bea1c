/*
 * Player actions for level 2. PlayerDie and Playerlife switch off or on the box colliders of every
 * active object tagged Obstacle, Obstacle1 or Obstacle2. UpSwimming pushes the player up, and
 * QuickSwimFall starts a dive coroutine that moves the player down and then hands control back to
 * Level_02_PlayerControl.
 */
using UnityEngine;
using System.Collections;


public class Level_02_PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Height at which the current dive began.
    /// </summary>
    private float player_y;
    /// <summary>
    /// 1 while a dive coroutine runs, 0 otherwise.
    /// </summary>
    int diving = 0;

    public void PlayerDie()
    {
        // Each tag gets its own try, so a failure on one tag, such as an object without a
        // BoxCollider2D, leaves the other tags to run, though later objects of that tag are
        // skipped.
        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        catch
        {

        }
        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle1");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        catch
        {
        }

        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle2");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        catch
        {
        }
    }

    public void Playerlife()
    {
        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        catch
        {

        }
        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle1");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        catch
        {
        }

        try
        {
            GameObject[] g = GameObject.FindGameObjectsWithTag("Obstacle2");
            foreach (GameObject obj in g)
            {
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        catch
        {
        }
    }

    public void Swimming()
    {
        GM.Me().L2GL.PlayerAnim.SetBool("Swim",false);
    }

    public void UpSwimming()
    {
        // A single force call of 350 upward; Level_02_PlayerControl calls it once per tap.
        GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 350));
    }

    public void QuickSwimFall()
    {  
        // diving guards against starting the dive coroutine more than once while flag stays at 2.
        if (diving == 0)
        {
            GM.Me().L2GL.PlayerAnim.SetBool("Swim", true);
            StartCoroutine("dddddd");
            // Zeroing the velocity keeps earlier motion from carrying into the dive.
            GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
            diving = 1;
        }
    }

    IEnumerator dddddd()
    {
        player_y = GM.Me().L2GL.Player.transform.position.y;
        // Example: starting at y 1 the loop runs until y reaches -1, stopping sooner on a wave or
        // below -3.5; each step waits 0.03 s but moves by 20 times the frame's deltaTime.
        while (GM.Me().L2GL.Player.transform.position.y > player_y - 2)
        {
            if (Waves_Control.is_wave) { break; }
            yield return new WaitForSeconds(0.03f);
            GM.Me().L2GL.Player.transform.Translate(Vector3.down * 20 * Time.deltaTime);
            if (GM.Me().L2GL.Player.transform.position.y < -3.5f) { break; }
        }
        // Puts gravity back and returns control, to diving = 0 and flag = 0, however the loop ended.
        GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().gravityScale = 1;
        diving = 0;
        GM.Me().L2PC.flag = 0;
    }
}
