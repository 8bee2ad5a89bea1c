/*
 * Checks the end of a turn: the end panel's title, head and move tip, the ten-coin flight, the
 * handover to the next player, and which tips can appear for a given step and result. It also
 * covers the pause, restart and next-level buttons, the score titles, the end-line popup and the
 * companion chosen by CharactorChange. Random tip choices repeat from run to run because Play.Load
 * seeds Random with 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurnTests
{
	static UICalling UC { get { return GM.Me().UC; } }

	static PlayerEndPanel End { get { return PlayerEndManager.Instance.instance; } }

	/// <summary>The step a tip moves, as the example's tips say it.</summary>
	static int Steps(string tip)
	{
		// Reads the number from the third word and makes it negative for Move back, so a tip such
		// as "Move back 3 steps" gives -3.
		if (tip.StartsWith("Stay")) return 0;
		int n = int.Parse(tip.Split(' ')[2]);
		return tip.StartsWith("Move back") ? -n : n;
	}

	[Fact]
	public void EndOfTurnMovesByTheTipFliesTenCoinsAndPassesTheTurn()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameManager.instance.currentPlayer.currScore = 5;
		// A won turn shows CONGRATS! and head 11, and moves currStep by the tip's step.
		End.FreshView(false);
		Assert.Equal("CONGRATS!", End.title.text);
		Assert.Equal("11", End.head.spriteName);
		Assert.Equal(Steps(End.moveLabel.text), GameManager.instance.currentPlayer.currStep);
		// The panel stays open past 3.1 s. 1.4 s later the coins are mid flight between 6 and 14,
		// and one second after that all ten have landed, taking 5 to 15.
		Play.Seconds(3.1f);
		Assert.True(End.gameObject.activeSelf);
		Play.Seconds(1.4f);
		Assert.InRange(GameManager.instance.currentPlayer.currScore, 6, 14);
		Play.Seconds(1);
		Assert.Equal(15, GameManager.instance.currentPlayer.currScore);
		Assert.Equal("15", End.currentCoin.text);
		Play.Click("NextPlayer");
		Assert.Equal("Prepare", EngineHost.SceneName);
		Assert.Equal(2, GameManager.instance.currentPlayer.color);

		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// A failed turn shows SORRY! and head 12, and its tip never moves forward.
		End.FreshView(true);
		Assert.Equal("SORRY!", End.title.text);
		Assert.Equal("12", End.head.spriteName);
		Assert.True(End.gameObject.activeSelf);
		Assert.True(Steps(End.moveLabel.text) <= 0);
	}

	/// <summary>Below 18 steps the tips reach forward and small backward moves only; from 18 any move tip but never a next-level tip; a failure never moves forward.</summary>
	[Fact]
	public void TipBandsFollowTheStepAndTheResult()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// Draws 60, 200 and 100 tips per case. At step 0 the tips fall both below index 5 and from
		// 6 up, but stay below 9. At step 18 they reach 9 to 11. After a failure they stay within
		// 6 to 11.
		var near = Enumerable.Range(0, 60).Select(i => Tip(0, false)).ToList();
		Assert.Contains(near, i => i < 5);
		Assert.Contains(near, i => i >= 6);
		Assert.All(near, i => Assert.True(i < 9));
		var far = Enumerable.Range(0, 200).Select(i => Tip(18, false)).ToList();
		Assert.Contains(far, i => i >= 9);
		Assert.All(far, i => Assert.True(i < 12));
		var failed = Enumerable.Range(0, 100).Select(i => Tip(18, true)).ToList();
		Assert.All(failed, i => Assert.InRange(i, 6, 11));
	}

	static int Tip(int step, bool fail)
	{
		GameManager.instance.currentPlayer.currStep = step;
		End.FreshView(fail);
		// Returns the tip's index in End.tips, or -1 if the label shows none of them.
		return System.Array.IndexOf(End.tips, End.moveLabel.text);
	}

	[Fact]
	public void AWinShortOfTwoHundredCoinsTipsAndGoesToTheNextLevel()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameManager.instance.currentPlayer.currScore = 50;
		// A win below 200 coins shows the next-level tip instead of a move. NextPlayer then hands
		// over the turn with player 0 on Level_02.
		UC.showWin();
		Assert.True(End.gameObject.activeSelf);
		Assert.Equal("Next: the swim level", End.moveLabel.text);
		Play.Click("NextPlayer");
		Assert.Equal("Prepare", EngineHost.SceneName);
		Assert.Equal("Level_02", GameManager.instance.players[0].currLevel);
		Assert.Equal(2, GameManager.instance.currentPlayer.color);
	}

	[Fact]
	public void LastCoinShowsTheWinTipsWhenTheWinIsDue()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameManager.instance.currentPlayer.isShowWin = true;
		End.FreshView(false);
		// With isShowWin set, the end panel closes after the coin flight. continueBtn brings it
		// back and pauses the run.
		Play.Seconds(5.5f);
		Assert.False(End.gameObject.activeSelf);
		Play.Click("continueBtn");
		Assert.True(End.gameObject.activeSelf);
		Assert.True(UC.b_Pause);
	}

	[Fact]
	public void PauseContinueRestartAndNextLevelButtons()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		Play.Click("Pause");
		Assert.True(UC.b_Pause);
		Play.Seconds(0.5f);
		// The pause panel tweens in to local zero within 0.5 s, and after Continue it tweens back
		// to its tween's from position.
		Assert.Equal(Vector3.zero, UC._pausePanel.transform.localPosition);
		Play.Click("Continue");
		Assert.False(UC.b_Pause);
		Play.Seconds(0.5f);
		Assert.Equal(UC._pausePanel.from, UC._pausePanel.transform.localPosition);

		// Restart clears the saved coin count and reloads Level_01 through LoadingTest. NextLevel
		// saves UC.score and targets the following level.
		PlayerPrefs.SetInt("_STATUS_COIN_COUNT", 7);
		Play.Click("Restart");
		Assert.Equal(0, PlayerPrefs.GetInt("_STATUS_COIN_COUNT"));
		Assert.Equal("LoadingTest", EngineHost.SceneName);
		Assert.Equal("Level_01", LoadingTest.NextLevelName);

		Play.Load("Level_03");
		EngineHost.Step(Play.Frame);
		UC.score = 123;
		Play.Click("NextLevel");
		Assert.Equal(123, PlayerPrefs.GetInt("_STATUS_COIN_COUNT"));
		Assert.Equal("LoadingTest", EngineHost.SceneName);
		Assert.Equal("Level_04", LoadingTest.NextLevelName);
	}

	[Fact]
	public void TitlesFollowTheScoreBands()
	{
		Play.Load("main");
		// Hurry Up is the title before any score is set. After that, 200 gives Bad, 201 to 300
		// Nice, 301 to 400 Great and 401 up Perfect. 603 comes early in the list so each set must
		// replace the previous title.
		Assert.Equal("Hurry Up", StoreGameGold.GET_DESIGNATION_NAME());
		foreach (var band in new[] { (200, "Bad"), (603, "Perfect"), (201, "Nice"), (300, "Nice"), (301, "Great"), (400, "Great"), (401, "Perfect") })
		{
			StoreGameGold.SET_DESIGNATION_NAME(band.Item1);
			Assert.Equal(band.Item2, StoreGameGold.GET_DESIGNATION_NAME());
		}
	}

	[Fact]
	public void EndLinePopupShowsTheCoinsPausesAndContinues()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameManager.instance.currentPlayer.currScore = 42;
		bool continued = false;
		// The callback shows that continueBtn runs it; the popup is also hidden.
		MySington<ScanEndLinePanel>.Instance.continueCallBack = () => continued = true;
		MySington<ScanEndLinePanel>.Instance.show();
		GameObject popup = GameObject.Find("EndLinePanelTip(Clone)");
		Assert.Equal("[ffff00]42[-]", popup.transform.Find("currentCoin").GetComponent<UILabel>().text);
		Assert.True(UC.b_Pause);
		Play.Click("continueBtn");
		Assert.True(continued);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void CharactorChangeSpawnsTheCompanionForEachValue()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		Transform parent = UC.CharacterParent.transform;
		// Value 0 adds no companion. Values 1 to 5 each add one, with 5 giving Malin just as 1
		// does.
		string[] expected = { null, "Malin(Clone)", "Blue(Clone)", "Green(Clone)", "Panada(Clone)", "Malin(Clone)" };
		for (int value = 0; value <= 5; value++)
		{
			int before = parent.childCount;
			ScanCommon._Character = value;
			UC.CharactorChange();
			if (expected[value] == null) Assert.Equal(before, parent.childCount);
			else Assert.Equal(expected[value], parent.GetChild(parent.childCount - 1).name);
		}
	}
}
