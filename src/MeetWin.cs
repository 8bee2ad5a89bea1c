/*
 * Sets meetWin once the player comes within 3 units horizontally, and nothing here clears it
 * again. Win starts the end-line scan only while the player is alive, play is unpaused and the
 * singleton's flag is set.
 */
using UnityEngine;

public sealed class MeetWin : Singleton<MeetWin>
{
    public bool meetWin = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!meetWin)
        {
            if (Mathf.Abs(GM.Me().UC.player.transform.position.x - this.gameObject.transform.position.x) <= 3.0f)
            {
                meetWin = true;
            }
        }
    }

    void Win()
    {
        if (GM.Me().UC.alive && !GM.Me().UC.b_Pause && Instance.meetWin)
        {
            GM.Me().ST.BegainEndLineScan(true);

        }
    }
}
