/*
 * The first time an object named Player enters, sets QucklyFallUnLock and opens tutorial panel 2;
 * later entries do nothing.
 */
using UnityEngine;

public class QucklyFallControl : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.QucklyFallUnLock) {
			print("xia hua xia luo");
			Singleton<Tutorial_GaMeSceneControl>.Instance.QucklyFallUnLock=true;
			Singleton<TutorialCube>.Instance.TutorialPanelBegin (2);
		}
		
	}
}
