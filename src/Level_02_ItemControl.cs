using UnityEngine;


/// <summary>
/// Frees scrolled items once they pass x = -20, to the left of the screen.
/// </summary>
public class Level_02_ItemControl : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.x < -20)
        {
            Destroy(this.gameObject);
        }
    }
}
