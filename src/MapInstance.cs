using UnityEngine;

/// <summary>
/// An empty singleton used as a scene anchor.
/// </summary>
public sealed class MapInstance : Singleton<MapInstance>
{
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
