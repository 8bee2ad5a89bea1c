/*
 * Kills an object named Player on contact and sets LWC.memeda; once a resurrection is pending,
 * Update moves Level1_wave 6 units back on x a single time and clears memeda.
 */
using UnityEngine;

public sealed class Level_3_Paodan : Singleton<Level_3_Paodan> {

	void OnTriggerEnter2D(Collider2D sender) {
		if (sender.gameObject.name.Equals ("Player")) {
			GM.Me ().UC.alive = false;
			GM.Me ().PM.Dead ();
			GM.Me ().UC.Is_Fail ();
			GM.Me ().LWC.memeda = true;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Example: a wave at x 10 goes to 4.
		if (!Resurrectionskills.ResurrectionEnd && GM.Me().LWC.memeda) {
			GM.Me ().GL.Level1_wave.transform.position = new Vector3 (GM.Me().GL.Level1_wave.transform.position.x - 6,
				GM.Me().GL.Level1_wave.transform.position.y, GM.Me().GL.Level1_wave.transform.position.z);
			// bool setting
			GM.Me ().LWC.memeda = false;
		}
	}
}
