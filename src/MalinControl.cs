/*
 * Half a second after Start, sets the Animator's ZAQIANG flag and then chains into a one-second
 * camera shake. MalinHitRock plays the obstacle's BreackRock animation and a destroy sound chosen
 * by scene, then removes this object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MalinControl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine ("MalinKuaida");
	}

	IEnumerator MalinKuaida()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<Animator> ().SetBool ("ZAQIANG", true);
		StartCoroutine("CameraMove2");
	}
	IEnumerator CameraMove2()
	{
		GM.Me ().UC.camera2d.GetComponent<CameraShake>().enabled = true;
		yield return new WaitForSeconds(1f);
		GM.Me ().UC.camera2d.GetComponent<CameraShake>().enabled = false;
		// Once the shake is turned off, the camera is put back at a fixed position.
		GM.Me ().UC.camera2d.transform.position = new Vector3 (6.293037f,0f,-50f);

	}
	void MalinHitRock()
	{
		GM.Me ().UC.Obstacle.GetComponent<Animator> ().SetBool ("BreackRock", true);
		// Levels 01, 03 and 04 use GL's destroy audio; every other scene uses L2GL's source.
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
