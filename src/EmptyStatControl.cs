/*
 * When an object named Player enters, steps the tutorial controller's state and Ins counters
 * forward: 2 becomes 3 and 5 becomes 6, and other values stay.
 */
using UnityEngine;

public class EmptyStatControl : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player")) {
			if(Singleton<Tutorial_GaMeSceneControl>.Instance.state==2){
				Singleton<Tutorial_GaMeSceneControl>.Instance.state=3;
			}
			else if(Singleton<Tutorial_GaMeSceneControl>.Instance.state==5){
				Singleton<Tutorial_GaMeSceneControl>.Instance.state=6;
			}

			// Ins is checked apart from state, so state 2 with Ins 5 ends as 3 and 6.
			if(Singleton<Tutorial_GaMeSceneControl>.Instance.Ins==2){
				Singleton<Tutorial_GaMeSceneControl>.Instance.Ins=3;
			}
			else if(Singleton<Tutorial_GaMeSceneControl>.Instance.Ins==5){
				Singleton<Tutorial_GaMeSceneControl>.Instance.Ins=6;
			}
		}
		
	}
}
