using UnityEngine;

public class Level_02_Top : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Top layer shares the middle layer's 66.3 loop but sits at a different height and depth.
		if (transform.position.x < -9f)
		{
			transform.position = new Vector3(transform.position.x + 66.3f, 4.29f , -4f);
		}
	}
}
