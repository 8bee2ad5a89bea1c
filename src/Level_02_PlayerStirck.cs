/*
 * Handles the level 2 player's contacts. An Obstacle1 trigger, unless the sprint or invincible
 * object is showing, destroys that obstacle and starts a bite that Update plays for three seconds
 * of unpaused time before a second fish swims off. Colliding with Obstacle, Obstacle1 or SBFish
 * kills the player; after that, Ground contacts give two bounces, the second calling Is_Fail. A
 * Win collision goes on or scans, by score.
 */
using UnityEngine;

public sealed class Level_02_PlayerStirck : Singleton<Level_02_PlayerStirck>
{
    /// <summary>
    /// Shared flag set for the length of a bite; a new Obstacle1 trigger during it is left in
    /// place.
    /// </summary>
    public static bool Piranha_Fish_bite = false;
    bool is_bitting = false;
    private float time = 0;
    bool bite_end = false;
    public GameObject chongci;
    public GameObject wudi;
    public GameObject _StartPower;

    /// <summary>
    /// Counts death bounces, 0 to 2; reset on each death.
    /// </summary>
    int groundHits = 0;
    void OnTriggerEnter2D(Collider2D sender)
    {
        if (sender.gameObject.tag.Equals("Obstacle1") && (!chongci.activeSelf && !wudi.activeSelf))
        {
            GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            if (!Piranha_Fish_bite)
            {
                is_bitting = true;
                Destroy(sender.gameObject);
            }
        }


    }

    void OnCollisionEnter2D(Collision2D sender)
    {
        if (sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle") || sender.gameObject.tag.Equals("SBFish"))
        {
            if (sender.gameObject.tag.Equals("SBFish"))
            {
                GM.Me().L2GL.sbfish.GetComponent<BoxCollider2D>().isTrigger = true;
            }
                // _StartPower shows for any killer but Obstacle.
                if (sender.gameObject.tag.Equals("Obstacle")) { _StartPower.SetActive(false); } else { _StartPower.SetActive(true); }
                GM.Me().UC.alive = false;
            GM.Me().L2PM.PlayerDie();
            GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().gravityScale = 1;

            GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().isKinematic = false;
            groundHits = 0;
            // A player below y -3.49 is lifted to it, with z set to -5.
            if (GM.Me().UC.player.transform.position.y < -3.49f)
            {
                GM.Me().UC.player.transform.position = new Vector3(GM.Me().UC.player.transform.position.x, -3.49f, -5f);
            }
        }

        // Enter and exit both count, so one landing can do both steps: entering sets groundHits to
        // 1, leaving sets it to 2 and calls Is_Fail.
        if (sender.gameObject.tag.Equals("Ground") && !GM.Me().UC.alive)
        {
            if (groundHits == 0)
            {
                this.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, 200));
                groundHits += 1;
                GM.Me().L2GL.PlayerAnim.SetBool("Die", true);
            }
            else if (groundHits == 1)
            {
                this.GetComponent<Rigidbody2D>().AddForce(new Vector2(150, 200));
                GM.Me().UC.Is_Fail();
                groundHits += 1;
            }
        }
        if (sender.gameObject.tag == "Win")
        {
            // At or above winCoin the panel's callback loads the next level; below it,
            // meetColliderScan runs.
            if (GameManager.instance.currentPlayer.currScore >= UICalling.winCoin)
            {
                MySington<WinTipsPanel>.Instance.show(finishGameAgain);
            }
            else
            {
                GM.Me().UC.meetColliderScan();
            }

        }
    }

    void finishGameAgain()
    {
        GameManager.instance.NextLevel();
    }

    void OnCollisionExit2D(Collision2D sender)
    {
        if (sender.gameObject.tag.Equals("Ground") && !GM.Me().UC.alive)
        {
            if (groundHits == 0)
            {
                this.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, 200));
                groundHits += 1;
                GM.Me().L2GL.PlayerAnim.SetBool("Die", true);
            }
            else if (groundHits == 1)
            {
                this.GetComponent<Rigidbody2D>().AddForce(new Vector2(150, 200));
                GM.Me().UC.Is_Fail();
                groundHits += 1;
            }
        }

    }


    void Start()
    {

    }

    void Update()
    {
        // time grows only while alive and unpaused, so a pause stretches the bite.
        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause && is_bitting)
        {
            Piranha_Fish_bite = true;
            GM.Me().L2GL.Bitting_Fish.SetActive(true);
            time += Time.deltaTime;
            if (time >= 3)
            {
                GM.Me().L2GL.Bitting_Fish.SetActive(false);
                Piranha_Fish_bite = false;
                is_bitting = false;
                bite_end = true;
                time = 0;
            }
        }

        // The second fish moves left and down at 3 units per second until x < -1, then is hidden
        // and put back to local (-0.6, 0, -3) for the next bite.
        if (bite_end)
        {
            GM.Me().L2GL.Bitting_Fish_2.SetActive(true);
            GM.Me().L2GL.Bitting_Fish_2.transform.Translate(Vector3.left * Time.deltaTime * 3);
            GM.Me().L2GL.Bitting_Fish_2.transform.Translate(Vector3.down * Time.deltaTime * 3);
            if (GM.Me().L2GL.Bitting_Fish_2.transform.position.x < -1)
            {
                GM.Me().L2GL.Bitting_Fish_2.SetActive(false);
                GM.Me().L2GL.Bitting_Fish_2.transform.localPosition = new Vector3(-0.6f, 0, -3f);
                bite_end = false;
            }
        }
    }
}
