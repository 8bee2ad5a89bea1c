using UnityEngine;
public sealed class Tutorial_ColliderControl : Singleton<Tutorial_ColliderControl> 
{
   
    public bool is_alive = true;
    int i = 0;
    public void OnCollisionEnter2D(Collision2D sender)
    {
        // The first Terrain1 hit during a swipe turns that piece into a trigger so the player
        // drops through it; i blocks repeats until some other collision resets it.
        if (sender.gameObject.tag == "Terrain1" && i==0)
        {
            if (Singleton<Tutorial_NewPlayerControl>.Instance.player_swip)
            {
                i++;
                sender.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
        else
        {
            i = 0;
            Singleton<Tutorial_NewPlayerControl>.Instance.player_swip = false;
        }
        if (sender.gameObject.tag == "Win")
        {
            Singleton<Tutorial_UICalling>.Instance.Win();
        }
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
