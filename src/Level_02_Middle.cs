using UnityEngine;

public class Level_02_Middle : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Middle layer wraps by 66.3, a shorter loop than the back layer.
		if (transform.position.x < -9f)
		{
			transform.position = new Vector3(transform.position.x + 66.3f, -0.91f , 9f);
		}
	}
}
