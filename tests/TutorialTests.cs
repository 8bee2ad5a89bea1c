/*
 * Drives the Tutorial scene as a simulated player: it loads the scene, waits for conditions,
 * presses keys and then checks the lesson state, the lesson panels and the power bar. The first
 * test walks the lessons from the first panel through the jump, quick-fall, coin and power lessons
 * to the win panel, and checks that NextLevel queues Level_01 through LoadingTest. The second test
 * spawns a sprint block behind the player and checks that the pause ends only when power reaches
 * 12.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Read through the singleton on every access, so these getters follow whichever instance the
	/// loaded scene holds.
	/// </summary>
	static Tutorial_GaMeSceneControl Lesson { get { return Singleton<Tutorial_GaMeSceneControl>.Instance; } }

	static TutorialCube Cube { get { return Singleton<TutorialCube>.Instance; } }

	[Fact]
	public void TutorialLessonsAdvanceFromCoinToJumpsToQuickFallAndEndInTheWinPanel()
	{
		Play.Load("Tutorial");
		Play.Until(() => Cube.panels[0].activeSelf, 1);
		Assert.Equal(1, Lesson.state);
		Play.Until(() => Lesson.state == 2, 2);
		Assert.False(Cube.panels[0].activeSelf);
		Assert.True(Cube.rightMark.activeSelf);

		Play.Until(() => Lesson.state == 3, 10);
		Play.Until(() => Cube.panels[1].activeSelf, 10);
		// The first Space starts the jump. The second Space is sent only after the player
		// controller's flag reads 1, and that second press is expected to move the lesson to state
		// 4 and close panel 1.
		Play.Key(KeyCode.Space);
		Play.Seconds(0.1f);
		Play.Until(() => Singleton<Tutorial_NewPlayerControl>.Instance.flag == 1, 2);
		Play.Key(KeyCode.Space);
		Play.Seconds(0.02f);
		Assert.Equal(4, Lesson.state);
		Assert.False(Cube.panels[1].activeSelf);

		Play.Until(() => Cube.panels[2].activeSelf, 10);
		// Waits 1.6 s after panel 2 shows before jumping.
		Play.Seconds(1.6f);
		Play.Key(KeyCode.Space);
		// Late in the jump, so the jump's timer is still pending when the quick fall starts.
		Play.Seconds(0.6f);
		Play.Key(KeyCode.Q);
		Assert.False(Cube.panels[2].activeSelf);
		Assert.Equal(4, Lesson.state);
		Play.Until(() => Lesson.state == 5, 1);

		Tutorial_UICalling ui = Singleton<Tutorial_UICalling>.Instance;
		// Once coins fill the bar, a coin kept beside the player for three frames counts once.
		Play.Until(() => Lesson.AddPowerUnLock, 10);
		// Power is read just before the coin is held, so the assertion after it sees exactly one
		// added point.
		int power = ui.power;
		Play.HoldCoin<Tutorial_CoinControl>(Singleton<Tutorial_GameObjectList>.Instance.player);
		Assert.Equal(power + 1, ui.power);
		Play.Until(() => Lesson.state == 7, 20);
		Assert.True(Cube.barPanel.activeSelf);
		Assert.Equal(1, Cube.bar.fillAmount);
		Play.Until(() => Cube.panels[3].activeSelf, 10);
		// With the bar full, pressing A is expected to move the lesson to state 8 and empty the
		// power.
		Play.Key(KeyCode.A);
		Assert.Equal(8, Lesson.state);
		Assert.Equal(0, ui.power);
		Play.Until(() => Lesson.state == 9, 15);
		// A is pressed one second into the pause, and it must end the pause.
		Play.Until(() => ui.b_Pause, 10);
		Play.Seconds(1);
		Play.Key(KeyCode.A);
		Assert.False(ui.b_Pause);
		Play.Until(() => Lesson.state == 11, 10);
		Play.Until(() => !ui.alive, 10);
		Assert.True(ui._winPanel.gameObject.activeSelf);
		Play.Click("NextLevel");
		Assert.Equal("LoadingTest", EngineHost.SceneName);
		Assert.Equal("Level_01", LoadingTest.NextLevelName);
	}

	[Fact]
	public void PausedSprintLessonResumesOnlyWithAFullBar()
	{
		Play.Load("Tutorial");
		EngineHost.Step(Play.Frame);
		Tutorial_UICalling ui = Singleton<Tutorial_UICalling>.Instance;
		Transform player = Singleton<Tutorial_GameObjectList>.Instance.player;
		Play.Spawn("Tutorial/Map_block_7", player.position.x - 4, 0);
		Play.Seconds(0.04f);
		Assert.True(ui.b_Pause);
		Assert.True(Cube.panels[4].activeSelf);
		// 11 is one short of the threshold, so the pause must hold; at 12 the same key resumes
		// play, sets sprint2Finish, empties power, hides panel 4 and shows the sprint halo.
		ui.power = 11;
		Play.Key(KeyCode.A);
		Assert.True(ui.b_Pause);
		ui.power = 12;
		Play.Key(KeyCode.A);
		Assert.False(ui.b_Pause);
		Assert.True(Lesson.sprint2Finish);
		Assert.Equal(0, ui.power);
		Assert.False(Cube.panels[4].activeSelf);
		Assert.True(Singleton<Tutorial_GameObjectList>.Instance.sprint_Halo.activeSelf);
	}
}
