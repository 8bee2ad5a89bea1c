/*
 * Half a second after Start, sets the Animator's ZAQIANG flag. CameraMove2 shakes the 2D camera
 * for one second and then resets it. MalinHitRock plays the obstacle's BreackRock animation and a
 * scene-chosen destroy sound, and then removes this object.
 */
using UnityEngine;
using System.Collections;

public class PanadaControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("MalinKuaida");
	}
	
	/// <summary>
	/// Unlike MalinControl's version, this coroutine ends after setting the flag and does not start
	/// CameraMove2.
	/// </summary>
	IEnumerator MalinKuaida()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<Animator> ().SetBool ("ZAQIANG", true);
	}
	IEnumerator CameraMove2()
	{
		GM.Me ().UC.camera2d.GetComponent<CameraShake>().enabled = true;
		yield return new WaitForSeconds(1f);
		GM.Me ().UC.camera2d.GetComponent<CameraShake>().enabled = false;
		GM.Me ().UC.camera2d.transform.position = new Vector3 (6.293037f,0f,-50f);
		
	}
	void MalinHitRock()
	{
		GM.Me ().UC.Obstacle.GetComponent<Animator> ().SetBool ("BreackRock", true);
		// Levels 01, 03 and 04 play GL's audio; all other scenes use L2GL's.
		if (GM.Me().UC.sceneName == "Level_01" || GM.Me().UC.sceneName == "Level_03" || GM.Me().UC.sceneName == "Level_04") {
			GM.Me ().GL.destoryAudio.Play ();
		} else {
			GM.Me ().L2GL.destorySource.Play ();
		}
		StartCoroutine ("DestoryHit");
	}
	IEnumerator DestoryHit()
	{
		yield return new WaitForSeconds (2f);	
		Destroy (gameObject);
	}
}
