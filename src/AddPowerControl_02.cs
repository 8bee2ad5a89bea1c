/*
 * The first time an object named Player enters, sets add2PowerUnLock on the tutorial controller;
 * the flag then blocks repeats.
 */
using UnityEngine;

public class AddPowerControl_02 : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D sender){
		
		if (sender.gameObject.name.Equals ("Player") && !Singleton<Tutorial_GaMeSceneControl>.Instance.add2PowerUnLock) {
			print("chi jin bi zheng jia neng liang _02");
			Singleton<Tutorial_GaMeSceneControl>.Instance.add2PowerUnLock = true;
		}
	}
}
