/*
 * Moves the wave right while play is alive and unpaused, kills the player on contact, and shakes
 * the camera while the wave is within about 4.67 units of the player.
 */
using UnityEngine;

public class Level_1_wave_control : MonoBehaviour {
	
	public float speed = 5.6f;
	public bool memeda = false;
	
	void OnTriggerEnter2D(Collider2D sender)
	{
		if(sender.gameObject.name.Equals("Player"))
		{
			GM.Me().UC.alive = false;
			GM.Me().PM.Dead();
			GM.Me().UC.Is_Fail ();
		    memeda = true;
		}
	}
	
	void Update()
	{
		if(GM.Me().UC.alive == true && GM.Me().UC.b_Pause == false)
		{
			this.transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
		if(GM.Me().GL.player.position.x - this.transform.position.x < 4.670609f)
		{
		         this.gameObject.GetComponent<CameraShake>().enabled = true;
		}else
		{
			this.gameObject.GetComponent<CameraShake>().enabled = false;
			GM.Me().GL.camera2d.transform.position = new Vector3(6.293037f,0,-50);
		}
		
		// After a contact death, while ResurrectionEnd is false, this moves the wave back 6 units;
		// clearing memeda limits that to once per contact.
		if(!Resurrectionskills.ResurrectionEnd && memeda )
		{
			GM.Me().GL.Level1_wave.transform.position = new Vector3(GM.Me().GL.Level1_wave.transform.position.x - 6f,GM.Me().GL.Level1_wave.transform.position.y,GM.Me().GL.Level1_wave.transform.position.z);
			memeda = false;
		}
	}
}
