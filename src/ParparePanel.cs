/*
 * Shows the current player's color, then counts down on the time label and loads that player's
 * current level.
 */
using UnityEngine;
using System.Collections;

public class ParparePanel : MonoBehaviour {
    public UILabel time;

    public UILabel player;


    int t = 3;

    void Start()
    {
        player.text = "Player"+GameManager.instance.currentPlayer.color;
        StartCoroutine(Ready());

    }
     IEnumerator Ready()
     {
         while (true)
         {
             time.text = t + "";
            yield return new WaitForSeconds(1);
         
            t--;
             // The check comes after the decrement, so the label shows 3, 2, 1 and 0, and the
             // level loads about four seconds after Start.
             if (t < 0)
             {
                 Application.LoadLevel(GameManager.instance. currentPlayer. currLevel);
            yield break;
             }
         }
    }
}
