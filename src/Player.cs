/*
 * Physics helpers for the player. They derive jump launch speed and rise time from the jump height
 * and the Rigidbody2D gravity scale, test for ground with three linecasts, and return a quick-fall
 * speed.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public float x;
	public float y;

	private const float g = 9.81f;//重力加速度

	public float Jump_speed(float jump_height)//跳跃速度 = 根号(跳跃高度 x 重力系数 x 重力加速度)
	{
		// For example, height 6 and gravity scale 1 give sqrt(6 × 1 × 9.81) ≈ 7.67 units per
		// second upward.
		return Mathf.Sqrt(jump_height * (GM.Me().GL.player.GetComponent<Rigidbody2D>().gravityScale) * g);
	}

	public float Jump_time()//跳跃时间
	{
		// Launch speed divided by effective gravity is the rise time: 7.67 / 9.81 ≈ 0.78 s for the
		// same values.
		return Jump_speed(GM.Me().NPC.jump_height) / (GM.Me().GL.player.GetComponent<Rigidbody2D>().gravityScale * g);
	}

	public bool Landing (Transform groundCheck, Transform groundCheck2, Transform groundCheck3)//判断角色是否着地
	{
		// Each linecast sees only colliders on the Ground layer, and each Debug line shows its ray
		// in the Scene view for one second.
		bool is_Landing = Physics2D.Linecast(GM.Me ().GL.player.transform.position, groundCheck.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		Debug.DrawLine (GM.Me ().GL.player.transform.position, groundCheck.transform.position, Color.yellow, 1.0f);
		
		bool is_Landing2 = Physics2D.Linecast(GM.Me ().GL.player.transform.position, groundCheck2.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		Debug.DrawLine (GM.Me ().GL.player.transform.position, groundCheck2.transform.position, Color.yellow, 1.0f);
		
		bool is_Landing3 = Physics2D.Linecast(GM.Me ().GL.player.transform.position, groundCheck3.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		Debug.DrawLine (GM.Me ().GL.player.transform.position, groundCheck3.transform.position, Color.yellow, 1.0f);
		
		return is_Landing || is_Landing2 || is_Landing3;
	}
	
	public float QuickFall_speed()
	{
		float quickSpeed = GM.Me().GL.player.GetComponent<Rigidbody2D>().velocity.y;//y轴的速度

		quickSpeed = quickSpeed > 0 ? -15 * quickSpeed : 1.5f * quickSpeed;

		if ( quickSpeed > -15)
		{
			quickSpeed = -15;
		}
		else
		{
			quickSpeed = -15;

		}

		return quickSpeed;
	}


}
