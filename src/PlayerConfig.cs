/*
 * Turn state for one player, identified by a color number: level, scores, pass flag and map
 * progress.
 */
using UnityEngine;

public class PlayerConfig {

	public int color = 1;
	public string currLevel = "Level_01";
	public int totalScore = 0;
	public int currScore = 0;
	public int lastTime = 0;
	public bool pass = false;
	public int _mapBlock = 0;
	public int currStep = 0;
	public bool isShowWin = false;

	public PlayerConfig(int color){
		this.color = color;
	}

	/// <summary>
	/// Each write is logged; assigning _mapBlock directly skips the log.
	/// </summary>
	public int mapBlock{
		set{
			_mapBlock = value;
			Debug.Log("PlayerConfig   color=" + color + "  _mapBlock="+_mapBlock);
		}
		get{
			return _mapBlock;
		}
	}
}
