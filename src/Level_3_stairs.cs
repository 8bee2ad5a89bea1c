/*
 * Moves the object down and up between MinNum and MaxNum at 3 units per second; SpeedControl flips
 * the sign at each bound.
 */
using UnityEngine;

public class Level_3_stairs : MonoBehaviour {
    public float MaxNum;//最高
    public float MinNum = -2;//最底下
    float y;
    float speed;
    // Use this for initialization
    void Start () {
        speed = 3;
        y = this.transform.position.y;
    }
	
	// Update is called once per frame
	void Update () {
        if (y > MaxNum + MinNum / 2)
        {
            this.transform.Translate(Vector3.down * SpeedControl() * Time.deltaTime);

        }
        else
        {

            this.transform.Translate(Vector3.down * SpeedControl() * Time.deltaTime);

        }



    }

    /// <summary>
    /// Positive speed moves down, negative up. Example with MaxNum 4, MinNum -2: at y 4 speed
    /// becomes 3 and it sinks; at -2 it becomes -3 and it rises; in between, the last sign holds.
    /// </summary>
    float SpeedControl()
    {
        if (this.transform.position.y >= MaxNum)
        {
            speed = 3;
            return speed;
        }
        else if (this.transform.position.y <= MinNum)
        {
            speed = -3;
            return speed;
        }
        else
        {
            return speed;
        }

    }
}
