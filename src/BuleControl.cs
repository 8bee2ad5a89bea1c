/*
 * Plays a short hit sequence on its own object: half a second after Start it sets the animator's
 * BuleHit flag. MalinHitRock then breaks the obstacle rock, plays a destroy sound chosen by scene
 * name, and removes this object one second later.
 */
using UnityEngine;
using System.Collections;

public class BuleControl : MonoBehaviour {

	void Start () 
	{

		StartCoroutine("BuleKuaida");
	}



	IEnumerator BuleKuaida()
	{
		yield return new WaitForSeconds(0.5F);


		gameObject.GetComponent<Animator>().SetBool("BuleHit",true);

	}



	IEnumerator CameraMove2()
	{
		GM.Me().UC.camera2d.GetComponent<CameraShake>().enabled = true;

		yield return new WaitForSeconds(1);
		GM.Me().UC.camera2d.GetComponent<CameraShake>().enabled = false;
		GM.Me().UC.camera2d.transform.position = new Vector3(6.293037f,0,-50);


	}

	void MalinHitRock()
	{


		GM.Me().UC.Obstacle.gameObject.GetComponent<Animator>().SetBool("BreackRock",true);



		// The land levels use the level one list's audio source, as the other companions do.
		if(GM.Me().UC.sceneName == "Level_01" || GM.Me().UC.sceneName == "Level_03" || GM.Me().UC.sceneName == "Level_04")
		{
			GM.Me().GL.destoryAudio.Play();
		}
		else
		{
			// Any other scene name falls here and uses the level two list's source.
			GM.Me().L2GL.destorySource.Play();
		}


		StartCoroutine("DestoryHit");

	}


	IEnumerator DestoryHit()
	{
		yield return new WaitForSeconds(1);

		Destroy(gameObject);


	}









}
