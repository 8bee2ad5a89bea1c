/*
 * Clears obstacles the dash trigger touches, handling entering and leaving the same way. A Stone
 * hides its parent and plays the stone sound. Objects tagged Obstacle1 or Obstacle2 are hidden:
 * their parent is hidden too when they are named GameObject, and they are destroyed otherwise.
 * Wood hides itself and its parent.
 */
using UnityEngine;

public class Tutorial_PowerdashStrickControl : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D sender)
	{
        // A Stone that also carries an obstacle tag goes through both checks.
        if (sender.gameObject.name.Equals("Stone"))
        {
            sender.gameObject.transform.parent.gameObject.SetActive(false);
            Singleton<Tutorial_GameObjectList>.Instance.stone_source.clip = Singleton<Tutorial_GameObjectList>.Instance.Destroy_stone_audio;
            Singleton<Tutorial_GameObjectList>.Instance.stone_source.Play();
        }
        if (sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
        {
            if (sender.gameObject.name.Equals("GameObject"))
            {
                sender.gameObject.SetActive(false);
                sender.gameObject.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                sender.gameObject.SetActive(false);
                // Destroy takes effect at the end of the frame, so the SetActive call hides it
                // right away.
                Destroy(sender.gameObject);
            }

        }

        if (sender.gameObject.name.Equals("Wood"))
        {
            sender.gameObject.SetActive(false);
            sender.gameObject.transform.parent.gameObject.SetActive(false);
        }
	
	}


    void OnTriggerExit2D(Collider2D sender)
    {
        if (sender.gameObject.name.Equals("Stone"))
        {
            sender.gameObject.transform.parent.gameObject.SetActive(false);
            Singleton<Tutorial_GameObjectList>.Instance.stone_source.clip = Singleton<Tutorial_GameObjectList>.Instance.Destroy_stone_audio;
            Singleton<Tutorial_GameObjectList>.Instance.stone_source.Play();
        }

        if (sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
        {
            if (sender.gameObject.name.Equals("GameObject"))
            {
                sender.gameObject.SetActive(false);
                sender.gameObject.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                sender.gameObject.SetActive(false);
                Destroy(sender.gameObject);
            }

        }

        if (sender.gameObject.name.Equals("Wood"))
        {
            sender.gameObject.SetActive(false);
            sender.gameObject.transform.parent.gameObject.SetActive(false);
        }

    }
}
