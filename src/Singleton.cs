/*
 * Instance reuses the cached T until it is cleared or destroyed; a destroyed Unity object compares
 * equal to null, which restarts the scene search and, failing that, the creation.
 */
using UnityEngine;

/// <summary>
/// 单例基类：缓存场景中的 T，没有时新建一个同名物体。
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// 清除缓存，下次访问时重新查找新场景中的物体
	/// </summary>
	public void OnApplicationQuit()
	{
		_instance = null;
	}
}
