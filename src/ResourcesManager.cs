/*
 * Lazily created single instance whose Load instantiates a Resources asset, hangs it under the
 * given parent and resets its local position and scale.
 */
using UnityEngine;

public class ResourcesManager
{
	private static ResourcesManager _instance = null;

	public static ResourcesManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ResourcesManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 加载预制件并挂到 parent 下
	/// </summary>
	public GameObject Load(string path, Transform parent)
	{
		GameObject obj = Object.Instantiate(Resources.Load(path)) as GameObject;
		// Setting transform.parent keeps the world position, so the next two lines are needed to
		// make the object sit at the parent's origin with unit scale.
		obj.transform.parent = parent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		return obj;
	}
}
