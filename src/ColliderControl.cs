/*
 * Handles the player's 2D collisions. A Terrain1 hit during a downward swipe turns that ground
 * collider into a trigger, so the player drops through it. An Obstacle or Obstacle1 hit while
 * alive and unpaused ends the run. A Win hit shows the win panel or calls meetColliderScan,
 * depending on the score. terrainHits and GM.Me().NPC.player_swip together limit the pass-through
 * to one piece of ground per swipe.
 */
using UnityEngine;

public class ColliderControl : MonoBehaviour {

	/// <summary>
	/// Counts pass-through Terrain1 hits; it only ever holds 0 or 1.
	/// </summary>
	int terrainHits;

	public GameObject chongci;
	public GameObject wudi;
	public GameObject dachongci;

	public GameObject _DiePowerButton;//失败对话框

	public static bool meetWin = false;

	public bool is_alive = true;//判断角色是否存活

	public void OnTriggerEnter2D(Collider2D sender){

	}

	public void OnCollisionEnter2D(Collision2D sender){

		//游戏结束判断
		if (sender.gameObject.tag == "Terrain1" && (terrainHits == 0)) 
		{
			if (GM.Me ().NPC.player_swip) {
				terrainHits++;
				sender.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;//碰撞到地面时标记tag为Terrain1的地方为Trigger(可穿透)
			}

		} else {
			// Any other collision lands here, including a second Terrain1 hit while terrainHits is
			// 1, so the next swipe starts from a count of 0.
			terrainHits = 0;
			GM.Me ().NPC.player_swip = false;//到达下一个关卡初始时碰撞情况
		}
		if ((sender.gameObject.tag == "Obstacle" || sender.gameObject.tag == "Obstacle1") ) {
			if(GM.Me().UC.alive && !GM.Me().UC.b_Pause)//判断角色开始存活与暂停状态
			{
				//碰撞水时，弹出游戏失败框
				if(sender.gameObject.tag == "Obstacle")
				{
					_DiePowerButton.SetActive(false);
				}
				else
				{
					_DiePowerButton.SetActive(true);
				}

				GM.Me().GL.stone_source.clip = GM.Me().GL.strick_audio;
				GM.Me().GL.stone_source.Play();
				if(sender.gameObject.name == "Stone")//碰撞石头，石头消失
				{
					sender.gameObject.transform.parent.gameObject.SetActive(false);
				}
				if(sender.gameObject.name == "Wood")//碰撞木头，木头消失
				{
					sender.gameObject.transform.parent.gameObject.SetActive(false);
				}
				// Clearing alive first makes later obstacle hits skip this whole block.
				GM.Me().UC.alive = false;
				GM.Me().PM.Dead();//生命暂停
				GM.Me().UC.Is_Fail();//游戏失败
			}
		}
		if (sender.gameObject.tag == "Win") 
		{
			if (GameManager.instance.currentPlayer.currScore >=UICalling.winCoin)
			{
				MySington<WinTipsPanel>.Instance.show(finishGameAgain);
			}
			else
			{
				GM.Me().UC.meetColliderScan();
			}
				  
		}
	}
	//Win场景，继续游戏
	void finishGameAgain()
	{
		GameManager.instance.NextLevel();
	}

}
