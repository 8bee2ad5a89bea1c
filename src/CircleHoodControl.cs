using UnityEngine;

public class CircleHoodControl : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="sender"></param>
    void OnCollisionEnter2D(Collision2D sender)
    {
        // Only an object named exactly "Player" removes the hood.
        if (sender.gameObject.name.Equals("Player"))
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame, so the hood keeps speeding up to the left.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(-3, 0));
    }
}
