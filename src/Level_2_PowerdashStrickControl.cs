/*
 * Destroys any object tagged Obstacle1 or Obstacle2 that enters or leaves its trigger;
 * Obstacle-tagged objects are left alone.
 */
using UnityEngine;

public class Level_2_PowerdashStrickControl : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D sender)
    {
        if (sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
        {
            Destroy(sender.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D sender)
    {
        if (sender.gameObject.tag.Equals("Obstacle1") || sender.gameObject.tag.Equals("Obstacle2"))
        {
            Destroy(sender.gameObject);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
