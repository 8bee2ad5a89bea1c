/*
 * A chasing fish: while the player is alive and unpaused it swims right at 5.6 units per second
 * and eases its height toward the player's. Once close it also eases in on x and starts a bite
 * coroutine that slows it, then waits a random cooldown.
 */
using UnityEngine;
using System.Collections;


public sealed class SBFishControl: Singleton<SBFishControl>
{
    public bool sbfishBite;
    private float SBfishMoveSpeed = 5.6f;
    private bool Bite;

    void OnTriggerEnter2D(Collider2D sender)
    {
        if(sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
        {
            // Each obstacle it touches pushes it back 0.2 units on x.
            transform.position = new Vector3(transform.position.x-0.2f, transform.position.y, transform.position.z);
        }
    }

    // Use this for initialization
    void Start () {
        Bite = false;
    }
    
    // Update is called once per frame
    void Update () {
        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause)
        {
            transform.Translate(Vector3.right * Time.deltaTime * SBfishMoveSpeed);
            // Lerp with 2 x deltaTime: at 60 frames per second it closes about 3% of the height
            // gap each frame.
            float Y = Mathf.Lerp(transform.position.y, GM.Me().UC.player.transform.position.y, 2 * Time.deltaTime);
            transform.position = new Vector3(transform.position.x, Y, transform.position.z);

            // Inside 5 units behind the player (gap minus 1 < 4) it closes in on x, unless a bite
            // is cooling down. A bite starts only when none is already playing its animation.
            if (GM.Me().UC.player.transform.position.x - 1 - transform.position.x < 4 && !Bite)
            {
                float X = Mathf.Lerp(transform.position.x, GM.Me().UC.player.transform.position.x, 1 * Time.deltaTime);
                transform.position = new Vector3(X, transform.position.y, transform.position.z);
                if (!gameObject.GetComponent<Animator>().GetBool("SBFishBite"))
                {
                    StartCoroutine("SBFishBite");
                }
            }
        }
    }

    IEnumerator SBFishBite()
    {
        gameObject.GetComponent<Animator>().SetBool("SBFishBite", true);
        yield return new WaitForSeconds(0.5f);
        Bite = true;
        SBfishMoveSpeed = 1f;
        gameObject.GetComponent<Animator>().SetBool("SBFishBite", false);
        yield return new WaitForSeconds(1f);
        SBfishMoveSpeed = 5.6f;
        // Random.Range on floats, so the cooldown is anywhere from 1 to 4 seconds; Bite stays true
        // through it, holding off another approach.
        float cooldown = Random.Range(1f, 4f);
        yield return new WaitForSeconds(cooldown);
        Bite = false;
    }
}
