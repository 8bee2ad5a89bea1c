/*
 * The first time an object named Player enters, sets AddPowerUnLock and starts TutorialCube's bar
 * tutorial; the set flag blocks later entries.
 */
using UnityEngine;

public class AddPowerControl : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D sender){

		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.AddPowerUnLock) {
			print("chi jin bi zheng jia neng liang");
			Singleton<Tutorial_GaMeSceneControl>.Instance.AddPowerUnLock = true;
			//增加技能条教学
			Singleton<TutorialCube>.Instance.TutorialPanelBarBengin ();
		}

	}
}
