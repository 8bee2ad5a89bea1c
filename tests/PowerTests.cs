/*
 * Runs the power-up scan opened from the pause menu through each of its three rewards and through
 * its timeout. OpenPowerScan is the shared way in: it checks that the game UI is hidden, closes
 * the note and expects a 30-second timeline.
 */
using UnityEngine;
using Xunit;

public class PowerTests
{
	static UICalling UC { get { return GM.Me().UC; } }

	static ScanCommon OpenPowerScan()
	{
		Play.Click("Pause");
		Play.Click("TreeSkillARLoad");
		Assert.False(UC.ui_Root.activeSelf);
		Assert.False(UC.gameScene.activeSelf);
		ScanCommon scan = Play.Find<ScanCommon>();
		Play.Click("CloseNote");
		Assert.Null(GameObject.Find("ui_ar_note1"));
		Assert.True(scan._sight.activeSelf);
		Assert.Equal("30", scan._TimeLine.GetComponent<UILabel>().text);
		return scan;
	}

	[Fact]
	public void PowerUpScanGrantsEachSkillAndTurnsTheScanOnAgain()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameObject scanButton = Singleton<UILevel1Common>.Instance.scanBtn;
		ScanCommon first = OpenPowerScan();
		// The scan button is hidden first, so the check below shows that winning turns it back on.
		scanButton.SetActive(false);
		first.ARIsWin(1);
		Assert.True(UC.ui_Root.activeSelf);
		Assert.False(UC.b_Pause);
		Assert.True(GM.Me().GL.Invincible_Halo.activeSelf);
		Assert.True(scanButton.activeSelf);
		EngineHost.Step(Play.Frame);
		Assert.Null(GameObject.FindWithTag("ARBG"));

		OpenPowerScan().ARIsWin(2);
		Assert.True(UC._goldx2.goldx2_begin);
		Play.Seconds(6.1f);
		Assert.False(GM.Me().GL.Invincible_Halo.activeSelf);
		// A destroyed gold-doubling object tests false through UnityEngine.Object's bool
		// conversion.
		Assert.False(UC._goldx2);

		OpenPowerScan().ARIsWin(3);
		Assert.Equal(10, GM.Me().GS.back_moveSpeed);
		Assert.True(GM.Me().GL.Super_sprint_Halo.activeSelf);
		Assert.False(UC.player.GetComponent<BoxCollider2D>().enabled);
		Play.Seconds(3.1f);
		Assert.Equal(5, GM.Me().GS.back_moveSpeed);
		Assert.True(UC.player.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void PowerUpTimelineRunningOutIsADefeat()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		ScanCommon scan = OpenPowerScan();
		Play.Seconds(20);
		Assert.Equal(Color.red, scan._TimeLine.GetComponent<UILabel>().color);
		Assert.False(UC.ui_Root.activeSelf);
		Play.Seconds(10);
		Assert.Equal("0", scan._TimeLine.GetComponent<UILabel>().text);
		Assert.True(UC.ui_Root.activeSelf);
		EngineHost.Step(Play.Frame);
		Assert.Null(GameObject.FindWithTag("ARBG"));
		OpenPowerScan();
		// Reopening after a timeout leaves exactly one ScanCommon, so the old scan was cleared.
		Assert.Single(Object.FindObjectsOfType(typeof(ScanCommon)));
	}
}
