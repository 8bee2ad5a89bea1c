/*
 * The first time an object named Player enters, sets jumpUnLock and opens tutorial panel 0.
 */
using UnityEngine;

public sealed class JumpStatControl : Singleton<JumpStatControl>
{

	void OnTriggerEnter2D(Collider2D sender){

		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.jumpUnLock) {
			print("dian ji tiao yue");
			//引导新手玩家
			Singleton<Tutorial_GaMeSceneControl>.Instance.jumpUnLock=true;

			Singleton<TutorialCube>.Instance.TutorialPanelBegin (0);
		}
		
	}
	/// <summary>
	/// Destroying the object also runs OnApplicationQuit.
	/// </summary>
	void OnDestroy()
	{
		OnApplicationQuit ();
	}
}
