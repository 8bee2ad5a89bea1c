using UnityEngine;
public class WinstatControl : MonoBehaviour
{
    /// <summary>
    /// Only an object named exactly "Player" counts; any other collider entering this trigger is
    /// ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D sender)
    {
        if (sender.gameObject.name.Equals("Player"))
        {
            // State 11 ends the lessons, and Ins 11 makes the next block the one with the finish
            // flag.
            Singleton<Tutorial_GaMeSceneControl>.Instance.state = 11;
            Singleton<Tutorial_GaMeSceneControl>.Instance.Ins = 11;
        }
    }
}
