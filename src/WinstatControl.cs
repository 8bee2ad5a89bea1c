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
            // Setting the tutorial state to 11 leaves every branch of Tutorial_state without a
            // match, so the lesson sequence stops advancing.
            Singleton<Tutorial_GaMeSceneControl>.Instance.state = 11;
        }
    }
}
