/*
 * Applies player movement and animation: animator bools, Rigidbody2D velocities, rope hanging and
 * release, drowning, and the sprint. A sprint runs in a fixed order: Sprint, then the woyaokuaipao
 * coroutine pushing the player right, then Sprint_End_Control, then cameraRun sliding the
 * background and player back left by the distance covered. sprint_end_fall becomes true only when
 * cameraRun finishes.
 */
using UnityEngine;
using System.Collections;

public class PlayerManager : MonoBehaviour {

	public bool ropeEnd = true;//结束状态
	public int sprint_num = 0;//冲刺次数
	private float distance;
	/// <summary>
	/// woyaokuaipao sets this first, and Sprint_End_Control later reads it to compute distance.
	/// </summary>
	private float sprintStartX;
	public bool sprint_end_fall = true;//漂浮状态false

	public void Run ()
	{
		GM.Me().GL.player_anim.SetBool ("Jump", false);
		GM.Me().GL.player_anim.SetBool ("Fall2", false);
	}

	public void CatchRope ()
	{
		GM.Me().GL.player_anim.SetBool ("hangon", true);
		GM.Me().GL.player.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		// Making the body kinematic and zeroing its local position pin the player to its parent's
		// origin, so gravity cannot pull it away while hanging.
		GM.Me ().GL.player.localPosition = new Vector3(0,0,0);
	}

	public void EndCatchRope ()
	{
		ropeEnd = false;

		// Reparenting to gameScene detaches the player from whatever held it before physics is
		// turned back on.
		GM.Me().GL.player.parent = GM.Me().GL.gameScene;

		GM.Me().GL.player.gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 

		GM.Me().GL.player_anim.SetBool ("hangon", false);
		GM.Me().GL.player.localEulerAngles = new Vector3 (0, 0, 0);

		if (GM.Me ().UC.sceneName.Equals ("Level_01"))
		{
			// In Level_01 the player goes to local x 2.61, reusing its world y as local y, with z
			// at -3.
			GM.Me().GL.player.localPosition = new Vector3 (2.61f, GM.Me().GL.player.position.y, -3);
		}
		else
		{
			GM.Me().UC.player.transform.localPosition = new Vector3 (3.35f, GM.Me().GL.player.position.y, -3);
		}
	}

	public void Player_EnterWater ()//角色落水
	{
		// Dropping to world y -6 or below ends the run like an obstacle hit, and also freezes the
		// body by making it kinematic.
		if (GM.Me().GL.player.position.y <= -6)
		{
			GM.Me ().UC.alive = false;
			GM.Me ().GL.player.GetComponent<Rigidbody2D>().isKinematic = true;
			Dead ();
			GM.Me ().UC.Is_Fail ();
		}
	}

	public void Dead ()//角色游戏结束停止动画
	{
		GM.Me ().GL.player_anim.SetBool ("Die", true);
	}

	public void Jump (float jump_height)//角色跳跃
	{
		GM.Me ().GL.player_anim.SetBool ("Jump", true);
		GM.Me ().GL.player.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, GM.Me ().P.Jump_speed (jump_height));
	}

	public void QuickFall ()//角色快速下落
	{
		GM.Me().GL.player_anim.SetBool ("Jump", false);//跳跃false

		GM.Me().GL.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0,GM.Me().P.QuickFall_speed());
	}

	public void Fall ()//角色下落
	{
		GM.Me().GL.player_anim.SetBool ("Jump", false);
		GM.Me().GL.player_anim.SetBool ("Fall", false);
	}

	public void Sprint ()//角色漂浮
	{
		ropeEnd = false;

		GM.Me().GL.player.parent = GM.Me().GL.gameScene;

		GM.Me().GL.player_anim.SetBool ("hangon", false);
		GM.Me().GL.player.localEulerAngles = new Vector3 (0, 0, 0);
		GM.Me().GL.player.localPosition = new Vector3 (GM.Me().GL.player.position.x, GM.Me().GL.player.position.y, -3);

		GM.Me().GL.player.GetComponent<Rigidbody2D>().isKinematic = true;

		GM.Me().GL.player_anim.SetBool ("Sprint", true);//角色冲刺动画

		GM.Me().GL.sprint_Halo.SetActive(true);//冲刺光环

		GM.Me().NPC.can_Sprint = false;//状态开启

		StartCoroutine("woyaokuaipao");
	}//漂浮状态
	
	public void Sprint_End_Control ()//漂浮状态结束时的属性
	{
		GM.Me().GL.player.GetComponent<Rigidbody2D>().isKinematic = false;
		GM.Me().GL.player.GetComponent<BoxCollider2D>().enabled = true;
		GM.Me().GL.sprint_Halo.SetActive(false);//关闭光环
		GM.Me().NPC.flag = 2;
		GM.Me().NPC.can_Sprint = true;//角色是否可跑的状态
		GM.Me().GL.player_anim.SetBool ("Sprint", false);//设置角色漂浮动画状态为false

		// This is the distance the sprint covered, for example 5.6 after a run from x 10 to 15.6.
		distance = GM.Me().GL.player.transform.position.x - sprintStartX;

		StartCoroutine("cameraRun");
	}

	IEnumerator woyaokuaipao()//加速度时，背景图片未改变
	{
		sprintStartX = GM.Me().GL.player.transform.position.x;

		// Each step waits 0.03 s, then moves 3 × deltaTime of the way toward a point 5 units
		// ahead. At a deltaTime of 0.02 that is 0.3 units, so about 19 steps cover 5.5 units.
		while(GM.Me().GL.player.transform.position.x <= sprintStartX + 5.5f)
		{
			// Breaking out early still reaches Sprint_End_Control, so physics and the collider are
			// restored either way.
			if(GM.Me().UC.stop_IEnumerator)
			{
				break;
			}//加速度时长与跳跃时长

			yield return new WaitForSeconds(0.03f);
			GM.Me().GL.player.transform.position = Vector3.Lerp(GM.Me().GL.player.transform.position, new Vector3
			                                                (GM.Me().GL.player.transform.position.x + 5, 
				GM.Me().GL.player.transform.position.y, GM.Me().GL.player.transform.position.z), 3f * Time.deltaTime);
		}
		
		Sprint_End_Control();//角色恢复原位置

		yield return 1f;
	}

	IEnumerator cameraRun()//角色恢复原位置时，背景图片改变
	{
		float x = GM.Me().GL.BackGround.transform.position.x;
		float x1 = GM.Me().GL.player.transform.position.x;

		// The loop ends once the background or the player has moved left by distance from where it
		// stood when cameraRun began.
		while(GM.Me().GL.BackGround.transform.position.x >= x - distance && GM.Me().GL.player.transform.position.x >= x1 - distance)
		{
			yield return new WaitForSeconds(0.03f);
			GM.Me().GL.BackGround.transform.position = Vector3.Lerp(GM.Me().GL.BackGround.transform.position, new Vector3
			                                                (GM.Me().GL.BackGround.transform.position.x - 3, 
				GM.Me().GL.BackGround.transform.position.y, GM.Me().GL.BackGround.transform.position.z), 3f * Time.deltaTime);

			GM.Me().GL.player.transform.position = Vector3.Lerp(GM.Me().GL.player.transform.position, new Vector3
			                                                (GM.Me().GL.player.transform.position.x - 3, 
				GM.Me().GL.player.transform.position.y, GM.Me().GL.player.transform.position.z), 3f * Time.deltaTime);
		}

		sprint_end_fall = true;///角色恢复原位置开启
		yield return 1f;
	}

}
