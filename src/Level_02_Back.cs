using UnityEngine;

/// <summary>
/// Far background layer; wraps forward by one loop length once it leaves the screen.
/// </summary>
public class Level_02_Back : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (transform.position.x < -9f)
		{
			transform.position = new Vector3(transform.position.x + 165.4f, 0f , 10f);
		}
	}
}
