/*
 * ClearSome destroys the object tagged ARBG and each GameObject the scene search finds named
 * CubeWorld, counting those in i; any exception is swallowed and ends the clearing early.
 */
using UnityEngine;

public sealed class ClearObjects : Singleton<ClearObjects>
{
	GameObject ARBG;
	GameObject[] NewGameObject;
	public int i;

	/// <summary>
	/// 清除场景中的Prefab
	/// </summary>
	public void ClearSome()
	{
		try
		{
			i = 0;
			ARBG = GameObject.FindWithTag ("ARBG");
			Destroy(ARBG);
			
			foreach (Object go in GameObject.FindObjectsOfType(typeof(GameObject)))
			{
				if(go.name.Equals("CubeWorld"))
				{
					i++;
					Destroy(go);
				}
			}
		}
		catch
		{
			
		}
	}
	
	public void OnDestroy()
	{
		OnApplicationQuit();
		
	}
}
