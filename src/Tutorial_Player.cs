/*
 * Physics helpers for the tutorial player. Jump speed and jump time come from the height and the
 * Rigidbody2D gravity scale, the ground check uses three line casts, and the quick fall has a
 * fixed downward speed.
 */
using UnityEngine;

public sealed class Tutorial_Player : Singleton<Tutorial_Player> {

    /// <summary>
    /// Multiplied by the body's gravityScale to get the effective gravity.
    /// </summary>
    const float g = 9.81f;
    
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;

    void OnDestroy()
    {
        OnApplicationQuit();
    }

    public float Jump_speed(float jump_height)
    {
        // Speed is √(height·gravity). A rise of v²/(2·gravity) then gives 3 units of climb for
        // jump_height 6.
        return Mathf.Sqrt( jump_height * Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().gravityScale * g);
    }

    public float Jump_time()
    {
        // Speed divided by gravity is the time until vertical speed reaches zero, about 0.78 s for
        // height 6 at scale 1.
        return Jump_speed(Singleton<Tutorial_NewPlayerControl>.Instance.jump_height) / (Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().gravityScale*g);
    }

    public bool Landing(Transform groundCheck,Transform groundCheck2,Transform groundCheck3)
    {
        // The shifted 1 masks the cast to the Ground layer alone. Grounded means any of the three
        // lines to the check points hits it.
        bool isgrounded = Physics2D.Linecast(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck.transform.position, 1 << LayerMask.NameToLayer("Ground"));

        // The lines are visible for one second in the Scene view.
        Debug.DrawLine(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck.transform.position, Color.yellow, 1f);


        bool isgrounded2 = Physics2D.Linecast(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck2.transform.position, 1 << LayerMask.NameToLayer("Ground"));

        Debug.DrawLine(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck2.transform.position, Color.yellow, 1f);

        bool isgrounded3 = Physics2D.Linecast(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck3.transform.position, 1 << LayerMask.NameToLayer("Ground"));

        Debug.DrawLine(Singleton<Tutorial_GameObjectList>.Instance.player.transform.position, groundCheck3.transform.position, Color.yellow, 1f);

        return isgrounded || isgrounded2 || isgrounded3;
    }

    public float QuickFall_speed()
    {
        float Velocity = Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<Rigidbody2D>().velocity.y;
        
        // Both branches below then set the value to -15, so the method returns -15 whatever the
        // current velocity.
        Velocity = Velocity > 0 ? -15f * Velocity : 1.5f * Velocity;
        if (Velocity > -15)
        {
            Velocity = -15f;
        }
        else
        {
            Velocity = -15f;
        }
        return Velocity;
    }
    
}
