using UnityEngine;

public sealed class GroundInstance : Singleton<GroundInstance>{

	private float ground_x;
	private InstenceControl ic;
	// Use this for initialization
	void Start () {
		ic = FindObjectOfType(typeof(InstenceControl)) as InstenceControl;
	}
	
	// Update is called once per frame
	void Update () {
		// A ground block past x = -20.42 triggers the next block 40.99 units to its right. For
		// example, a block at -20.5 places the next at 20.49.
		if(transform.position.x <= -20.42f)
		{
			ground_x = transform.position.x + 40.99f;
			ic.InstanceMap(ground_x);
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Calls the singleton base's quit handler when this block is destroyed.
	/// </summary>
	void OnDestroy()
	{
		OnApplicationQuit();
	}

}
