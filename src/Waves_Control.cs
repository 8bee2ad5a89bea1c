/*
 * A wave that carries the player: entering it disables its trigger, drops the player's gravity and
 * sets the shared is_wave, which also blocks dives in the player scripts. While is_wave holds,
 * Update pins the player to the wave's height at back speed 15 and ends the swimming sprint once.
 */
using UnityEngine;

public class Waves_Control : MonoBehaviour
{
    private GameObject player;
    Level_2_SprintSkill ss;
    /// <summary>
    /// Both statics are shared by all wave instances and cleared in each Start.
    /// </summary>
    public static bool is_wave = false;
    public static int spring_Num = 0;

    void OnTriggerEnter2D(Collider2D sender)
    {
        if (sender.gameObject.tag.Equals("Player"))
        {
            GetComponent<BoxCollider2D>().enabled = false;
            player.GetComponent<Rigidbody2D>().gravityScale = 0;
            spring_Num++;
            print("spring_Num :" + spring_Num);
            is_wave = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        is_wave = false;
        spring_Num = 0;
        player = GM.Me().L2GL.Player;
        ss = FindObjectOfType(typeof(Level_2_SprintSkill)) as Level_2_SprintSkill;
    }

    void Update()
    {
        // With no Level_2_SprintSkill in the scene, the wave removes itself.
        if (ss == null)
        {
            Destroy(gameObject);
            return;
        }

        if (is_wave)
        {
            player.transform.position = new Vector3(player.transform.position.x, this.transform.position.y, player.transform.position.z);
            GM.Me().L2GS.back_moveSpeed = 15;

            if (spring_Num == 1)
            {
                print("dddd");
                spring_Num = 0;
                Singleton<Level_2_gameControl>.Instance.SwimmingSprintEnd();
            }
        }
        else
        {
            if (Singleton<Level_2_gameControl>.Instance.slow && !ss.sprintSkill)
                GM.Me().L2GS.back_moveSpeed = 5;
        }
    }
}
