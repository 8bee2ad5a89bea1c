/*
 * Drives the player as a state machine on flag, advanced by one PlayerStatus call at a time. State
 * 0 starts running and moves to 1; 1 jumps on input when grounded; 2 falls until landing; 3
 * quick-falls; 4 sprints; 5 hangs on a rope; 10 only stops the jump timer. After the state step, a
 * downward swipe can switch to 3 and a sideways swipe to 4, overriding what the step just set. The
 * AnimaJump2 coroutine moves a jump into state 2.
 */
using UnityEngine;
using System.Collections;

public class NewPlayerControl : MonoBehaviour {

	public float jump_height = 6.0f;//跳跃高度6

	public int flag = 0;//flag为0，角色状态判断开始

	public bool player_swip;
	public bool fall_Bounce;//弹起
	public bool quickfall_Bounce;//下快速弹起
	/// <summary>
	/// Guards state 4 so that Sprint is started only while this is true.
	/// </summary>
	public bool can_Sprint = true;//是否可以冲刺

	public void PlayerStatus (Camera camera2d)
	{

		bool jump_True = false;//跳跃标记

		if(flag == 0)//初始状态时开始跑跳
		{
			jump_height = 6.0f;//设置跳跃高度为6
			GM.Me().PM.Run();//运动控制
			jump_True = false;//跳跃标记为false
			flag = 1;//角色状态改变
		}
		else if(flag == 1)
		{
			if (Input.GetKeyDown (KeyCode.Space) || GM.Me().GSC.FingerControl_Down (camera2d) || MushRoomStickControl.can_Bounce)//按下空格键，上划屏幕或者弹起时
			{
				// Landing is tested only at the moment of input, so a press in mid-air is dropped
				// rather than saved for later.
				if (GM.Me().P.Landing (GM.Me ().GL.groundCheck, GM.Me ().GL.groundCheck2, GM.Me ().GL.groundCheck3))//判断角色是否经过地面
				{
					
					fall_Bounce = false;
					quickfall_Bounce = false;
					MushRoomStickControl.can_Bounce = false;

					GM.Me ().GSC.Jump_high_profile ();//根据跳跃高度，改变3D对象位置
					GM.Me().GL.player_source.clip = GM.Me ().GL.jump_up_clip;
					GM.Me().GL.player_source.Play();//播放跳跃音效
					GM.Me().PM.Jump(jump_height);//根据设置的高度开始跳跃

					// This keeps the ground check below from switching to state 2 in the same call
					// as the jump.
					jump_True = true;
					StartCoroutine ("AnimaJump2");
				}
			}
			
			if (!GM.Me ().P.Landing (GM.Me ().GL.groundCheck, GM.Me ().GL.groundCheck2, GM.Me ().GL.groundCheck3)
				&& !jump_True)//非跳跃状态，非地面
			{
				flag = 2;//下落状态
			}
		} 
		
		else if(flag == 2)
		{

			GM.Me().GL.player_anim.SetBool("Fall", false);
			GM.Me ().GSC.Jump_high_profile ();
			GM.Me().GL.player_anim.SetBool("Fall2", true);//播放跳跃下落动画
			
			GM.Me().PM.Fall();
			fall_Bounce = true;
			quickfall_Bounce = false;//正常下落

			if (GM.Me().P.Landing (GM.Me().GL.groundCheck, GM.Me().GL.groundCheck2, GM.Me().GL.groundCheck3))//判断是否在地面
			{	
				GM.Me().GL.player_anim.SetBool("Fall", true);//播放下落动画
				GM.Me().GL.player_anim.SetBool("Fall2", false);
				
				GM.Me().GL.player_source.clip = GM.Me().GL.jump_fall_clip;
				GM.Me().GL.player_source.Play();
				flag = 0;//状态循环
				
			}
		}

		else if(flag == 3)
		{
			GM.Me().PM.QuickFall();//快速下落
			quickfall_Bounce = true;
			fall_Bounce = false;//快速下落的弹起

			// player_swip must also be false before returning to 0, so a swipe passing through
			// Terrain1 keeps falling.
			if (GM.Me().P.Landing (GM.Me().GL.groundCheck, GM.Me().GL.groundCheck2, GM.Me().GL.groundCheck3) && !player_swip)//判断是否在地面
			{	
				GM.Me().GL.player_anim.SetBool("Fall", true);
				flag = 0;//状态循环到初始状态
			}
		}

		else if(flag == 4)
		{
			if(can_Sprint)
			{
				GM.Me().PM.Sprint();//快速移动
				GM.Me().PM.sprint_end_fall = false;//角色设置为漂浮状态
			}
		}
		else if(flag == 5)
		{
			if (Input.GetKeyDown (KeyCode.Space) || GM.Me().GSC.FingerControl_Down (camera2d))//抓绳子的时候点击屏幕
			{
				GM.Me().PM.EndCatchRope();//跳出绳子
				flag = 0;//状态循环到初始状态
			}
			else
			{
				StopCoroutine("AnimaJump2");//跑跳动作禁用
				GM.Me().PM.CatchRope();//继续抓绳子
			}
		}
		else if(flag == 10)//为判断游戏结束时角色状态
		{
			StopCoroutine("AnimaJump2");
		}
		
		// Quick fall is blocked in states 3, 4 and 10, and while GM.Me().PM.sprint_end_fall is
		// false.
		if(flag != 3 && flag != 4 && GM.Me().PM.sprint_end_fall && flag != 10)//游戏非结束状态
		{
			if (GM.Me().GSC.FingerControl_Decline (camera2d) || Input.GetKeyDown (KeyCode.Q)) //下划屏幕或者按下Q键时,坠落地面
			{
				GM.Me().PM.EndCatchRope();
				
				player_swip = true;
				flag = 3;//快速下落
				// A jump's timer would otherwise set flag 2 in the middle of the quick fall.
				StopCoroutine("AnimaJump2");
			}
		}
		
		if(flag != 4 && flag != 10)//游戏开始状态
		{
			if (GM.Me ().GSC.FingerControl_Translate (camera2d) || Input.GetKeyDown (KeyCode.A))//使用冲刺功能时
			{
				// A sprint needs at least 12 power, so 15 passes and 11 does not; the whole
				// remainder is then zeroed rather than reduced by 12.
				if(GM.Me().UC.power - 12 >= 0)//冲刺时消耗能量值
				{
					flag = 4;
					// The player's collider stays disabled until the sprint-ending code turns it
					// back on.
					GM.Me().GL.player.GetComponent<BoxCollider2D>().enabled = false;
					
					GM.Me().UC.Sprint_Control_Bar();//剩余能量值 
					StopCoroutine("AnimaJump2");
					GM.Me().UC.power = 0;//能量值清零
				}

			}
		}
	}

	IEnumerator AnimaJump2 () {//跑跳动作
		
		// Jump_time is the time to stop rising, so state 2 starts at the top of the jump; with
		// height 6 and gravity scale 1 that is about 0.78 s.
		yield return new WaitForSeconds(GM.Me().P.Jump_time());
		flag = 2;
		yield return 1;
	}
}
