/*
 * The first time an object named Player enters, opens tutorial panel 3 and then sets sprintUnlock,
 * which blocks later entries.
 */
using UnityEngine;

public class SprintUnlockControl : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.sprintUnlock ) {
			print("hua dong chong ci ");
			//引导新手玩家
			Singleton<TutorialCube>.Instance.TutorialPanelBegin (3);
			Singleton<Tutorial_GaMeSceneControl>.Instance.sprintUnlock=true;
		}
		
	}
}
