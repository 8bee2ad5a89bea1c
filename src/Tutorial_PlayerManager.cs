/*
 * Drives the tutorial player's animator and body for each movement. Run, Jump, Fall, QuickFall and
 * Dead set animator bools, and Jump and QuickFall also set the vertical velocity. Sprint starts a
 * dash: it makes the body kinematic, shows the halo, clears can_Sprint and starts woyaokuaipao,
 * which eases the player right until 5.5 units past the start. It then calls Sprint_End_Control,
 * which restores physics, sets the control flag to 2 and starts cameraRun. cameraRun pulls the
 * background and player back left by the dash distance, then sets sprint_end_fall so a quick fall
 * is allowed again.
 */
using UnityEngine;
using System.Collections;

public sealed class Tutorial_PlayerManager : Singleton<Tutorial_PlayerManager> {

    void OnDestroy()
    {
        OnApplicationQuit();
    }

    public int sprint_num;

    /// <summary>
    /// Distance covered by the dash. Sprint_End_Control measures it and cameraRun reads it as how
    /// far to pull back.
    /// </summary>
    float distance;
    /// <summary>
    /// Where the dash started, set by woyaokuaipao.
    /// </summary>
    float sprintStartX;

    public bool ropeEnd = true;
    /// <summary>
    /// Set to false when a dash starts and back to true when cameraRun ends.
    /// Tutorial_NewPlayerControl allows a quick fall only while it is true.
    /// </summary>
    public bool sprint_end_fall = true;

    public void Run()
    {
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Jump", false);
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall2",false);
	}

    public void Dead()
    {
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Die", true);
    }

    public void Jump(float jump_height)
    {
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Jump", true);     
        // Horizontal velocity is zeroed, so the jump is straight up.
        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Singleton<Tutorial_Player>.Instance.Jump_speed(jump_height));
    }

    public void QuickFall()
    {
       
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Jump", false);
        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Singleton<Tutorial_Player>.Instance.QuickFall_speed());
    }

    public void Fall()
    {
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Jump", false);
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Fall", false);
    }

    public void Sprint()
    {
        ropeEnd = false;
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("hangon", false); 
        Singleton<Tutorial_GameObjectList>.Instance.player.localEulerAngles = new Vector3(0, 0, 0);      
        // Moves the player to z -3 and copies its current world x and y into the local position.
        Singleton<Tutorial_GameObjectList>.Instance.player.localPosition = new Vector3(Singleton<Tutorial_GameObjectList>.Instance.player.position.x, Singleton<Tutorial_GameObjectList>.Instance.player.position.y,-3.0f);
        // Kinematic, so gravity and collisions don't fight the coroutine as it sets the position.
        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().isKinematic = true;
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Sprint", true);        
        Singleton<Tutorial_GameObjectList>.Instance.sprint_Halo.SetActive(true);
        Singleton<Tutorial_NewPlayerControl>.Instance.can_Sprint = false;
        StartCoroutine("woyaokuaipao");
    }

    public void Sprint_End_Control()
    {
        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().isKinematic = false;
        Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<BoxCollider2D>().enabled = true;
        Singleton<Tutorial_GameObjectList>.Instance.sprint_Halo.SetActive(false);
        // State 2 makes the control play the fall until landing.
        Singleton<Tutorial_NewPlayerControl>.Instance.flag = 2;

        Singleton<Tutorial_NewPlayerControl>.Instance.can_Sprint = true;
        Singleton<Tutorial_GameObjectList>.Instance.player_anim.SetBool("Sprint", false);
       
        // For a dash from x 10 that stops at 15.6, distance is 5.6.
        distance = Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x - sprintStartX;
        StartCoroutine("cameraRun");
     
    }

    IEnumerator woyaokuaipao()
    {
        sprintStartX = Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x;
        // Each step moves 3·deltaTime of the way toward x+5. With deltaTime 0.02 that is 0.3
        // units, so about 19 steps pass the 5.5 limit.
        while (Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x <= sprintStartX + 5.5f)
        {
            yield return new WaitForSeconds(0.03f);
            Singleton<Tutorial_GameObjectList>.Instance.player.transform.position = Vector3.Lerp(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, new Vector3(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x + 5, Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.y, Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.z), 3 * Time.deltaTime);

        }
        Sprint_End_Control();
        yield return 1f;
    }

    /// <summary>
    /// Moves the background and the player left together until either has gone back by distance.
    /// </summary>
    IEnumerator cameraRun()
    {
		float x = Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position.x;
		float x1 = Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x;
        // Stops as soon as either the background or the player has moved distance left of where it
        // started.
        while (Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position.x >= x - distance && Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x >= x1 - distance)
        {
			yield return new WaitForSeconds(0.03f);
			Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position = Vector3.Lerp(Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position, new Vector3(Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position.x- 3, Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position.y, Singleton<Tutorial_GameObjectList>.Instance.BackGround.transform.position.z), 3 * Time.deltaTime);
            Singleton<Tutorial_GameObjectList>.Instance.player.transform.position = Vector3.Lerp(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, new Vector3(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.x - 3, Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.y, Singleton<Tutorial_GameObjectList>.Instance.player.transform.position.z), 3 * Time.deltaTime);

        }
        // Only after the pull-back does the quick fall become available again.
        sprint_end_fall = true;
        yield return 1f;

    }
}
