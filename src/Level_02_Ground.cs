using UnityEngine;

/// <summary>
/// Ground piece that, once a full block width off screen, spawns the next block and destroys
/// itself.
/// </summary>
public class Level_02_Ground : MonoBehaviour 
{
	private Vector3 instancePosition;
	
	private Level_02_InstanceControl li;
	
	// Use this for initialization
	void Start ()
	{
		// Looked up by type at start; exactly one instance control is expected in the scene.
		li = FindObjectOfType(typeof(Level_02_InstanceControl)) as Level_02_InstanceControl;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (transform.position.x < -40.6f)
		{
			// 40.6 is one block width, so the new block lands right after the one still visible.
			instancePosition = new Vector3(transform.position.x + 40.6f, 0f , 0f);
			li.InstanceMap(instancePosition);
			Destroy(gameObject);
		}
	}
}
