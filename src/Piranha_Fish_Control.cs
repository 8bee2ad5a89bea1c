/*
 * Moves a piranha right at 7 units/s from its starting x. After it has gone more than 13 units, it
 * stops, plays a one-second turn animation, then moves at back_moveSpeed minus 6 and re-enables
 * its collider. Touching the Player or an SBFish disables the collider and clears b. If
 * Level_02_PlayerStirck.Piranha_Fish_bite is set, Fish_Die plays the death animation and sinks the
 * fish toward a random point below before destroying it.
 */
using UnityEngine;
using System.Collections;

public sealed class Piranha_Fish_Control : Singleton<Piranha_Fish_Control>
{	
	public Animator fish_anim;
	
	private float fish_x;
	
	/// <summary>
	/// Overwritten with 7 in Start.
	/// </summary>
	private float fish_move_speed = 2f;
	
	/// <summary>
	/// Cleared on contact so Update no longer starts the turn.
	/// </summary>
	private bool b = true;
	
	void OnTriggerEnter2D(Collider2D sender)
	{
		if (sender.gameObject.tag.Equals("Player"))
		{
			b = false;
			// Only the player contact slows the background.
			Singleton<Level_2_gameControl>.Instance.BackGroundSlow();
			
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			
			if (Level_02_PlayerStirck.Piranha_Fish_bite)
			{
				Fish_Die();
			}
		}
		
		if (sender.gameObject.tag.Equals("SBFish"))
		{
			b = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			
			if (Level_02_PlayerStirck.Piranha_Fish_bite)
			{
				Fish_Die();
			}
		}
		
	}
	
	public void Fish_Die()
	{
		StopCoroutine("Fish_Change_x");
		
		fish_anim.SetBool("Piranha_Fish_Die", true);
		
		fish_move_speed = 0;
		
		StartCoroutine("Fish_Si");
	}
	
	Vector3 RangPosition()
	{
		// Integer Random.Range excludes the maximum, so x is 8, 9 or 10.
		float x = Random.Range(8, 11);
		return new Vector3(x, -10, -2);
	}
	
	// Use this for initialization
	void Start ()
	{
		fish_x = transform.position.x;
		
		fish_move_speed = 7f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GM.Me().UC.alive && !GM.Me().UC.b_Pause)
		{
			transform.Translate(Vector3.right * Time.deltaTime * fish_move_speed);
		
			if (transform.position.x - fish_x > 13f && b)
			{
				fish_move_speed = 0;
				StartCoroutine("Fish_Change_x");
			}
		}
	}
	
	IEnumerator Fish_Change_x()
	{
		fish_anim.SetBool("ChangeX", true);
		yield return new WaitForSeconds(1f);
		fish_anim.SetBool("ChangeX", false);
		
		// With back_moveSpeed 5 this is -1, so the fish drifts left at 1 unit/s.
		fish_move_speed = -6f + GM.Me().L2GS.back_moveSpeed;
		
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		
	}
	IEnumerator Fish_Si()
	{
		
		Vector3 pos = RangPosition();
		while (true)
		{
			
			yield return new WaitForSeconds(0.03f);
			// Each step closes 2*deltaTime of the remaining gap, so the fish eases toward y = -10
			// and the loop exits once it is below -6.
			transform.position = Vector3.Lerp(transform.position, pos, 2f * Time.deltaTime);
		
			if (transform.position.y < -6f)
			{
				break;
			}
		}
		
		Destroy(gameObject);
	}
	
	IEnumerator FishBite()
	{
		Level_02_PlayerStirck.Piranha_Fish_bite = true;
		
		GM.Me().L2GL.Bitting_Fish.SetActive(true);
		
		yield return  new WaitForSeconds(3f);
		GM.Me().L2GL.Bitting_Fish.SetActive(false);
		Destroy(gameObject);
	}
	
}
