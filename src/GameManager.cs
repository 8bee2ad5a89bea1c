/*
 * Holds one shared list of player configurations and the player whose turn it is, passes turns in
 * color order and loads the Prepare scene between levels.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager {

	private static GameManager _instance = null;
	public PlayerConfig currentPlayer = null;
	public List<PlayerConfig> players = new List<PlayerConfig>();
	public string currentLevel = "Level_01";

	/// <summary>
	/// The first access creates two players, colors 1 and 2, and makes color 1 current.
	/// </summary>
	public static GameManager instance
	{
		get{
			if(_instance == null){
				_instance = new GameManager();
				_instance.players.Add(new PlayerConfig(1));
				_instance.players.Add(new PlayerConfig(2));
				_instance.currentPlayer = _instance.players[0];
			}
			return _instance;
		}
	}

	/// <summary>
	/// With two players, color 2 wraps back to color 1 and color 1 moves to 2; if no color matches,
	/// this logs and returns false.
	/// </summary>
	public bool NextPlayer(){
		if(currentPlayer.color == players.Count){
			foreach(PlayerConfig p in players){
				if(p.color == 1){
					currentPlayer = p;
					return true;
				}
			}
		}
		foreach(PlayerConfig p in players){
			if(p.color == currentPlayer.color+1){
				currentPlayer = p;
				return true;
			}
		}
		Debug.LogError("fuck error");
		return false;
	}
	public void NextLevel(){
		// The finishing player's fields are reset before the turn passes on.
		instance.currentPlayer.currLevel = GM.Me().UC.nextLevel;
		instance.currentPlayer.pass = false;
		instance.currentPlayer._mapBlock = 0;
		instance.NextPlayer();
		currentLevel = GM.Me().UC.nextLevel;
		Application.LoadLevel("Prepare");
	}

	/// <summary>
	/// count must be at least 1, or players[0] throws.
	/// </summary>
	public void SetPlayers(int count){
		players.Clear ();
		for(int i=0;i<count;i++){
			instance.players.Add(new PlayerConfig(i+1));
		}
		currentPlayer = players [0];
	}
}
