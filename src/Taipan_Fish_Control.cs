/*
 * A fish that grows as it passes x 13 and dies on contact with the player or the SBFish, tumbling
 * away under gravity until it is destroyed below y -10.
 */
using UnityEngine;
using System.Collections;

public class Taipan_Fish_Control : MonoBehaviour
{
    public Animator Taipan_Fish_Anim;
    public static bool Taipan_Fish_bite = false;

    void OnTriggerEnter2D(Collider2D sender)
    {
        if (sender.gameObject.tag.Equals("Player"))
        {
            // Disabling the collider makes the death happen once.
            GetComponent<BoxCollider2D>().enabled = false;
            Singleton<Level_2_gameControl>.Instance.BackGroundSlow();
            Taipan_Fish_Die();
        }

        if (sender.gameObject.tag.Equals("SBFish"))
        {
            GetComponent<BoxCollider2D>().enabled = false;
            Taipan_Fish_Die();
        }
    }

    private void Taipan_Fish_Die()
    {
        Taipan_Fish_Anim.SetBool("Fish_Die", true);
        transform.Rotate(new Vector3(0, 0, -40));
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(200, 200));
    }

    void Update()
    {
        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause)
        {
            // Each frame left of x 13 sets ChangeBig and starts a coroutine that clears it a
            // second later.
            if (transform.position.x < 13)
            {
                Taipan_Fish_Anim.SetBool("ChangeBig", true);
                StartCoroutine("Taipan_Fish");
            }

            // Removal, like the growth check, runs only while alive and unpaused.
            if (transform.position.y < -10)
            {
                Destroy(gameObject);
            }
        }

    }


    IEnumerator Taipan_Fish()
    {
        yield return new WaitForSeconds(1);
        Taipan_Fish_Anim.SetBool("ChangeBig", false);
    }
}
