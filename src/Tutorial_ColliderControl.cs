using UnityEngine;
public sealed class Tutorial_ColliderControl : Singleton<Tutorial_ColliderControl> 
{
   
    public bool is_alive = true;
    int terrainHits = 0;
    public void OnCollisionEnter2D(Collision2D sender)
    {
        // The first Terrain1 hit during a swipe turns that piece into a trigger so the player
        // drops through it; terrainHits blocks repeats until some other collision resets it.
        if (sender.gameObject.tag == "Terrain1" && terrainHits==0)
        {
            if (Singleton<Tutorial_NewPlayerControl>.Instance.player_swip)
            {
                terrainHits++;
                sender.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
        else
        {
            terrainHits = 0;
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
