using UnityEngine;
public sealed class Tutorial_CoinControl : Singleton<Tutorial_CoinControl>
{
    public GameObject player;
    bool CanMove;
    Vector3 coinScreenPosition, targetPosition, screenToWorld;
    void Start () 
    {
        coinScreenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // The fly target is 50 pixels in from the left edge and 50 pixels below the top edge of
        // the screen, converted once to world space at start.
        targetPosition = new Vector3(50, Screen.height - 50, 0);
        screenToWorld = Camera.main.ScreenToWorldPoint(targetPosition);
        // This overwrites the screen target's y after the world point was already computed, so it
        // has no effect on screenToWorld.
        targetPosition.y = coinScreenPosition.y;
        player = GameObject.Find("Player");

    }
 
    // Update is called once per frame
    void Update()
    {
        // Once the coin has come within range, CanMove stays true, so the coin keeps lerping
        // toward the screen corner even after the player moves away.
        if (Distance_coin(player))
        {
            // Lerp with factor 10*deltaTime closes about a sixth of the remaining gap per frame at
            // 60 fps, so the coin eases in rather than moving at a constant speed.
            transform.position = Vector3.Lerp(transform.position, screenToWorld, 10 * Time.deltaTime);
        }
        // A coin that has risen above local y 7 has flown off screen and is removed.
        if (transform.localPosition.y > 7)
        {
            Destroy(gameObject);
            CanMove = false;
        }
        // Coins scrolled past x -10 were missed by the player and are removed.
        if (transform.position.x < -10)
        {
            Destroy(gameObject);
        }
    }
    bool Distance_coin(GameObject player)
    {

        // ScoreAdd runs once per coin, on the frame the player first comes within 1.5 units.
        if (!CanMove && Vector3.Distance(player.transform.position, transform.position) < 1.5f)
        {
            CanMove = true;
            Singleton<Tutorial_UICalling>.Instance.ScoreAdd();
        }

        
        return CanMove;
 
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
