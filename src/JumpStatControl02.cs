/*
 * The first time an object named Player enters, sets jump2Start and opens tutorial panel 1; later
 * entries do nothing.
 */
using UnityEngine;

public class JumpStatControl02 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.jump2Start) {
			print("dian ji tiao yue tai jie");
			Singleton<Tutorial_GaMeSceneControl>.Instance.jump2Start=true;
			
			Singleton<TutorialCube>.Instance.TutorialPanelBegin (1);
		}
		
	}
}
