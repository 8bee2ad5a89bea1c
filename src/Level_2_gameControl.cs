/*
 * Scrolls the level's layers left with parallax, and after a sprint or slowdown restores speed and
 * player physics through timed coroutines.
 */
using UnityEngine;
using System.Collections;

public sealed class Level_2_gameControl : Singleton<Level_2_gameControl>
{
	/// <summary>
	/// False only during Slow_Down's 0.06 s window.
	/// </summary>
	public bool slow = true;
	public void BackMove(float back_moveSpeed)
	{
		//背景  层
		Transform back = GM.Me().L2GL.BackGroundBack.transform;
		
		Transform top = GM.Me().L2GL.BackGroundTop.transform;
		
		Transform middle = GM.Me().L2GL.BackGroundMiddle.transform;
		
		//地面 层
		Transform groundControl = GM.Me().L2GL.groundMain.transform;
		
		//背景  层
		back.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.7f);
		// Farther layers move slower. At speed 5 the back moves 3.5, the middle 4 and the top 5
		// units per second.
		middle.Translate(Vector3.left * Time.deltaTime * back_moveSpeed * 0.8f);
		top.Translate(Vector3.left * Time.deltaTime * back_moveSpeed);
		
		//地面层
		groundControl.Translate(Vector3.left * Time.deltaTime * back_moveSpeed);
	}
	
	public void SwimmingSprintEnd()
	{
		// Started by name, so it can also be stopped by name.
		StartCoroutine("Swmmingend");
	}
	
	IEnumerator Swmmingend()
	{
		yield return new WaitForSeconds(0.6f);
		// Restores the normal scroll speed of 5 and normal gravity, and clears the wave state.
		GM.Me().L2GS.back_moveSpeed = 5;
		GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().gravityScale = 1;
		GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		Waves_Control.is_wave = false;
		Waves_Control.spring_Num = 0;
	}
	
	public void BackGroundSlow()
	{
		Waves_Control.is_wave = false;
		StartCoroutine("Slow_Down");
	}
	
	IEnumerator Slow_Down()
	{
		GM.Me().L2GS.back_moveSpeed = 1;
		slow = false;
		yield return new WaitForSeconds(0.06f);
		slow = true;
		GM.Me().L2GS.back_moveSpeed = 5;
		GM.Me().L2GL.Player.GetComponent<Rigidbody2D>().gravityScale = 1;
	}
}
