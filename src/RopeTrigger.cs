/*
 * A swinging rope that catches whatever enters its trigger, hangs it at a fixed point and swings
 * 50 degrees over one second. The caught object is released either when Return is held or when the
 * swing completes. Both paths unparent it, make it non-kinematic, clear hangon and reset its
 * rotation.
 */
using UnityEngine;

public class RopeTrigger : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// player stays null until something has entered the trigger. The isKinematic check means
		// this runs only while the object is still hanging.
		if(Input.GetKey(KeyCode.Return)&&player != null&&player.GetComponent<Rigidbody2D>().isKinematic)
		{
			player.transform.parent = null;
			player.GetComponent<Rigidbody2D>().isKinematic = false;
			player.GetComponent<Animator>().SetBool("hangon",false);
			player.transform.localEulerAngles = new Vector3(0,0,0);
		}
	}

	void OnSwingComplete () 
	{
		Debug.Log("complete");
		player.transform.parent = null;
		player.GetComponent<Rigidbody2D>().isKinematic = false;
		player.GetComponent<Animator>().SetBool("hangon",false);
		// Only this path clears the rope's swing flag; the Return-key release leaves it set.
		gameObject.GetComponent<Animator>().SetBool("swing",false);
		player.transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		// No name check is made, so whatever enters must have an Animator and a Rigidbody2D.
		player = collider.gameObject;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		collider.transform.parent = gameObject.transform;

		collider.gameObject.GetComponent<Animator>().SetBool("hangon",true);
		gameObject.GetComponent<Animator>().SetBool("swing",true);
		collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		// This fixed offset in the rope's local space puts the caught object at the same hanging
		// spot every time.
		collider.gameObject.transform.localPosition = new Vector3(-0.2717904f,-3.087393f,0);
		iTween.RotateTo(gameObject,iTween.Hash("z",50,"time",1f,"easetype","linear","oncomplete","OnSwingComplete"));
	}
}
