/*
 * The panel prefab is loaded under the UI root on first access; Calc then pauses play, shows the
 * panel, lists every player's score and sets the current player's title.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 结算面板：所有玩家的金币，多者在前，以及当前玩家的头衔
/// </summary>
public class ScorePanel : MonoBehaviour
{
	private static ScorePanel _instance;

	public static ScorePanel instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = ResourcesManager.instance.Load("ScorePanel", GM.Me().UC.ui_Root.transform);
				_instance = obj.GetComponent<ScorePanel>();
			}
			return _instance;
		}
	}

	public UILabel scoreLabel;
	public UILabel titleLabel;

	public void Calc()
	{
		GM.Me().UC.b_Pause = true;
		gameObject.SetActive(true);
		// Sorting a copy leaves the order of GameManager.instance.players untouched.
		List<PlayerConfig> players = new List<PlayerConfig>(GameManager.instance.players);
		// Descending order: for scores 5 and 9 the comparer returns 9 - 5 = 4 with a at 5, so 9 is
		// listed first.
		players.Sort((a, b) => b.currScore - a.currScore);
		string text = "";
		foreach (PlayerConfig p in players)
		{
			text += "Player" + p.color + "  " + p.currScore + "\n";
		}
		scoreLabel.text = text;
		StoreGameGold.SET_DESIGNATION_NAME(GameManager.instance.currentPlayer.currScore);
		titleLabel.text = StoreGameGold.GET_DESIGNATION_NAME();
	}
}
