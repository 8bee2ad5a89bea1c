/*
 * Steps scenes through the engine host's clock and checks the game's flow: when Intro gives way to
 * main, the Prepare countdown, the loading bar and how NextPlayer cycles colours.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void IntroLoadsMainAfterTheMovieOrAtOnceOnATouch()
	{
		Play.Load("Intro");
		Play.Seconds(0.9f);
		Assert.Equal("Intro", EngineHost.SceneName);
		// Still Intro at 0.9 s and main by 1.1 s, so the switch falls between the two.
		Play.Seconds(0.2f);
		Assert.Equal("main", EngineHost.SceneName);

		Play.Load("Intro");
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Began });
		EngineHost.Step(Play.Frame);
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Began });
		EngineHost.Step(Play.Frame);
		Assert.Equal("main", EngineHost.SceneName);
		// Main must be the same object after a further 1.2 s, so the timed switch does not load
		// the scene again.
		GameObject main = GameObject.Find("Main");
		Play.Seconds(1.2f);
		Assert.Same(main, GameObject.Find("Main"));
	}

	[Fact]
	public void PrepareCountsDownThenLoadsThePlayersLevel()
	{
		Play.Load("Prepare");
		GameManager.instance.currentPlayer.currLevel = "Level_03";
		Play.Seconds(0.02f);
		ParparePanel panel = Play.Find<ParparePanel>();
		Assert.Equal("Player1", panel.player.text);
		foreach (string count in new[] { "3", "2", "1", "0" })
		{
			Assert.Equal(count, panel.time.text);
			Play.Seconds(1);
		}
		Assert.Equal("Level_03", EngineHost.SceneName);
	}

	[Fact]
	public void LoadingBarFollowsTheLoad()
	{
		Play.Load("LoadingTest");
		LoadingTest.NextLevelName = "Level_02";
		UITexture bar = Play.Find<LoadingTest>().bar;
		Play.Seconds(0.02f);
		Assert.Equal(0, bar.fillAmount);
		Play.Seconds(0.02f);
		Assert.Equal(0.9f, bar.fillAmount);
		Assert.Equal("Level_02", EngineHost.SceneName);
	}

	[Fact]
	public void NextPlayerWrapsFromTheLastColourToTheFirst()
	{
		Play.Load("Prepare");
		GameManager.instance.SetPlayers(3);
		int[] colours = new int[4];
		for (int i = 0; i < 4; i++)
		{
			Assert.True(GameManager.instance.NextPlayer());
			colours[i] = GameManager.instance.currentPlayer.color;
		}
		// With three players the colours run 2, 3, back to 1, then 2, and NextPlayer returns true
		// each time.
		Assert.Equal(new[] { 2, 3, 1, 2 }, colours);
	}
}
