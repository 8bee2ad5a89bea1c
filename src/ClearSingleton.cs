/*
 * Runs the inherited OnApplicationQuit handler on demand through ClearScript and again when
 * destroyed.
 */
using UnityEngine;

public sealed class ClearSingleton : Singleton<ClearSingleton>
{
	/// <summary>
	/// 清除单例
	/// </summary>
	public void ClearScript()
	{
		OnApplicationQuit();
	}
	
	private void OnDestroy()
	{
		OnApplicationQuit();
		print ("ddddd");
	}
}
