/*
 * Every entry of an object named Player, with no once-only flag, sets Ins to 10, pauses the
 * tutorial UI and opens panel 4.
 */
using UnityEngine;

public class Sprint2UnlockControl : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player")) {
			Singleton<Tutorial_GaMeSceneControl>.Instance.Ins = 10;
			Singleton<Tutorial_UICalling>.Instance.b_Pause = true;
			Singleton<TutorialCube>.Instance.TutorialPanelBegin (4);
		}

	}
}
