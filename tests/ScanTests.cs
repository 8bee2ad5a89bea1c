/*
 * Drives the scan encounters: the death scan that can revive, the rock scan that wins a companion,
 * the finish-line scan that leads to the score panel, and the flag at the level end. Cards are
 * simulated with ARCamera.Show and Hide, and countdowns are simulated by running frames. The cards
 * a scan asks for are read back from the sprites its panel shows. MeetRock spawns a rock ahead and
 * waits out the 3-2-1, and DieOnTheStone kills the player on block 5.
 */
using UnityEngine;
using Vuforia;
using Xunit;

public class ScanTests
{
	static UICalling UC { get { return GM.Me().UC; } }

	static ARControl AR { get { return GM.Me().ST; } }

	/// <summary>
	/// Both helpers look up children by name under the AR UI root. Sprite returns the name of the
	/// sprite that a panel's child shows.
	/// </summary>
	static GameObject Panel(string name) { return AR._ARUIRoot.transform.Find(name).gameObject; }

	static string Sprite(string panel, string child) { return Panel(panel).transform.Find(child).GetComponent<UI2DSprite>().sprite2D.name; }

	/// <summary>A rock 5 units ahead: the encounter's 3-2-1 and the scan view with its key and background.</summary>
	static void MeetRock()
	{
		Play.Spawn("Land/Map_block_3", GM.Me().GL.player.position.x + 5, 0);
		Play.Seconds(0.04f);
		Assert.True(UC.b_Pause);
		Assert.Equal("3", UC._countDownLable.text);
		Play.Seconds(3.1f);
		Assert.False(UC.ui_Root.activeSelf);
		Assert.True(AR._ARUIRoot.activeSelf);
	}

	static string KeyCard { get { return Sprite("AnimationPanel_11", "2D1_2"); } }

	static string BgCard
	{
		get
		{
			// Drops the first two characters, reads the rest as a number and rebuilds the name
			// with two digits, so a sprite named bg5 gives bg05 while bg12 stays bg12.
			int bg = int.Parse(Sprite("AnimationPanel_11", "2D1_1").Substring(2));
			return "bg" + bg.ToString("00");
		}
	}

	/// <summary>Death on the stone of block 5, which shows the death-scan button.</summary>
	static void DieOnTheStone()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		Play.Spawn("Land/Map_block_5", GM.Me().GL.player.position.x, GM.Me().GL.player.position.y + 0.5f);
		Play.Seconds(0.04f);
		Assert.False(UC.alive);
	}

	[Fact]
	public void DeathScanOfThePowerCardRevives()
	{
		DieOnTheStone();
		int coins = GameManager.instance.currentPlayer.currScore;
		// The death scan starts with 30 on the blue countdown. After 3.1 s the power-card panel is
		// up, and showing Power1 revives the player with the score left unchanged.
		Play.Click("DieARLoad");
		Assert.False(UC.ui_Root.activeSelf);
		Assert.Equal("30", AR._BlueCountDownLable.GetComponent<UILabel>().text);
		Play.Seconds(3.1f);
		Assert.True(Panel("AnimationPanel_61").activeSelf);
		ARCamera.Show("Power1");
		Assert.True(UC.ui_Root.activeSelf);
		Assert.False(AR._ARUIRoot.activeSelf);
		Assert.False(TipsPanel.instance.gameObject.activeSelf);
		Assert.Equal(coins, GameManager.instance.currentPlayer.currScore);
		Play.Seconds(0.6f);
		Assert.True(GM.Me().GL.whiteBall.activeSelf);
	}

	[Fact]
	public void BlueCountdownRunningOutLosesTheDeathScan()
	{
		DieOnTheStone();
		Play.Click("DieARLoad");
		Play.Click("BluePlayTime");
		UILabel blue = AR._BlueCountDownLable.GetComponent<UILabel>();
		// One second takes the blue count from 30 to 29. Twenty-six more start the label's scale
		// tween while the scan is still open. At 0 the game UI returns, the player is still dead
		// and the paid continue is offered.
		Play.Seconds(1);
		Assert.Equal("29", blue.text);
		Play.Seconds(26);
		Assert.True(AR._BlueCountDownLable.GetComponent<TweenScale>().enabled);
		Assert.False(UC.ui_Root.activeSelf);
		Play.Seconds(3);
		Assert.Equal("0", blue.text);
		Assert.True(UC.ui_Root.activeSelf);
		Assert.False(AR._ARUIRoot.activeSelf);
		Assert.False(UC.alive);
		Assert.True(TipsPanel.instance.gameObject.activeSelf);
	}

	[Fact]
	public void PowerSceneCountdownRunningOutIsADefeat()
	{
		DieOnTheStone();
		Play.Click("DieARLoad");
		// ScanDieAr is loaded additively by hand to reach its PowerCommon. Its own countdown runs
		// out after 30 s and brings no revival.
		Application.LoadLevelAdditive("ScanDieAr");
		EngineHost.Step(Play.Frame);
		PowerCommon power = Play.Find<PowerCommon>();
		Play.Seconds(2.1f);
		Assert.True(power.power1_1.activeSelf);
		Play.Click("SetPowerTimes");
		Assert.False(power.power1_1.activeSelf);
		Play.Seconds(27);
		Assert.True(power.powercountdown.GetComponent<TweenScale>().enabled);
		Assert.False(UC.ui_Root.activeSelf);
		Play.Seconds(3);
		Assert.Equal("0", power.powercountdown.GetComponent<UILabel>().text);
		Assert.True(UC.ui_Root.activeSelf);
		Assert.False(AR._ARUIRoot.activeSelf);
		Assert.False(GM.Me().GL.whiteBall.activeSelf);
	}

	[Fact]
	public void RockScanWinsTheCompanionOnlyForBothCardsAfterTheAnimation()
	{
		Play.Load("Level_01");
		MeetRock();
		// Both cards shown before RedPlayTime and the 3 s animation win nothing.
		string key = KeyCard, bg = BgCard;
		ARCamera.Show(key);
		ARCamera.Show(bg);
		Assert.False(UC.ui_Root.activeSelf);
		ARCamera.Hide(key);
		ARCamera.Hide(bg);
		Play.Click("RedPlayTime");
		Play.Seconds(3);
		Assert.True(Panel("AnimationPanel_11").activeSelf);
		// The wrong background, whichever of bg01 and bg02 was not asked for, together with the
		// right key still does not win. The asked background then does, and the red countdown
		// closes.
		ARCamera.Show(bg == "bg01" ? "bg02" : "bg01");
		ARCamera.Show(key);
		Assert.False(UC.ui_Root.activeSelf);
		ARCamera.Show(bg);
		Assert.True(UC.ui_Root.activeSelf);
		Assert.False(AR._RedCountDownPanel.activeSelf);
		// Two frames later one companion sits under CharacterParent and a new 3-2-1 runs. Three
		// seconds on, the end panel reads CONGRATS!.
		Play.Seconds(0.04f);
		Assert.Equal(1, GameObject.Find("CharacterParent").transform.childCount);
		Assert.Equal("3", UC._countDownLable.text);
		Play.Seconds(3);
		Assert.True(PlayerEndManager.Instance.instance.gameObject.activeSelf);
		Assert.Equal("CONGRATS!", PlayerEndManager.Instance.instance.title.text);

		// MalinHitRock on the companion breaks the rock. After PlayerContinueRun, the next rock
		// opens a fresh 30 on the red countdown.
		GameObject.Find("CharacterParent").transform.GetChild(0).gameObject.SendMessage("MalinHitRock");
		Assert.True(UC.Obstacle.GetComponent<Animator>().GetBool("BreackRock"));
		UC.SendMessage("PlayerContinueRun");
		MeetRock();
		Assert.Equal("30", AR._RedCountDownLable.GetComponent<UILabel>().text);
	}

	[Fact]
	public void RedCountdownRunningOutIsADefeat()
	{
		Play.Load("Level_01");
		MeetRock();
		Play.Click("RedPlayTime");
		Play.Seconds(27.1f);
		Assert.True(AR._RedCountDownLable.GetComponent<TweenScale>().enabled);
		Assert.False(UC.ui_Root.activeSelf);
		Play.Seconds(3);
		Assert.Equal("0", AR._RedCountDownLable.GetComponent<UILabel>().text);
		Assert.True(UC.ui_Root.activeSelf);
		// A lost rock scan unpauses the run and leaves no companion.
		Assert.False(UC.b_Pause);
		Assert.Equal(0, GameObject.Find("CharacterParent").transform.childCount);
	}

	/// <summary>Key 1 brings companion 2, key 2 companion 1, keys 3 and 4 their own; backgrounds below 10 are zero-padded.</summary>
	[Fact]
	public void EveryKeyCanBeAskedForAndBringsItsCompanion()
	{
		string[] companions = { "", "Blue(Clone)", "Malin(Clone)", "Green(Clone)", "Panada(Clone)" };
		bool[] seen = new bool[5];
		bool bg12 = false;
		// Tries seeds 1 to 39 and stops once all four keys and a bg12 have shown up. The final
		// assert fails if the seeds run out first.
		for (int seed = 1; seed < 40 && !(seen[1] && seen[2] && seen[3] && seen[4] && bg12); seed++)
		{
			Play.Load("Level_01", seed);
			MeetRock();
			// Key sprites are read as the number after their first three characters.
			int key = int.Parse(KeyCard.Substring(3));
			bg12 |= BgCard == "bg12";
			UI2DSprite bg = Panel("AnimationPanel_11").transform.Find("2D1_1").GetComponent<UI2DSprite>();
			// The background's height must follow its texture's aspect ratio at its width,
			// computed in integer arithmetic.
			Assert.Equal(bg.width * bg.sprite2D.texture.height / bg.sprite2D.texture.width, bg.height);
			// Each key is scanned only the first time it turns up. companions is indexed by key
			// number, so index 0 is unused.
			if (seen[key]) continue;
			seen[key] = true;
			ARCamera.Show(BgCard);
			Play.Seconds(3);
			ARCamera.Show("key" + key);
			Play.Seconds(0.04f);
			Assert.Equal(companions[key], GameObject.Find("CharacterParent").transform.GetChild(0).name);
		}
		Assert.True(seen[1] && seen[2] && seen[3] && seen[4] && bg12);
	}

	[Fact]
	public void FinishLineScanReachesTheScorePanel()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// 199 plus one coin gives 200, shown inside NGUI colour markup on the end-line popup.
		GameManager.instance.players[1].currScore = 250;
		GameManager.instance.currentPlayer.currScore = 199;
		UC.addCoin(1);
		Play.Click("ScanWinButton");
		Assert.False(UC.showWinBtn.activeSelf);
		Assert.Equal("[ffff00]200[-]", GameObject.Find("EndLinePanelTip(Clone)").transform.Find("currentCoin").GetComponent<UILabel>().text);
		Assert.False(AR._ARUIRoot.activeSelf);
		Play.Click("continueBtn");
		Play.Seconds(3.2f);
		Assert.Equal("Scan for victory:30", AR._RedCountDownLable.GetComponent<UILabel>().text);
		// Showing endlineKey2 after the background leaves the scan open; endlineKey1 then ends it.
		Assert.Equal("endlineKey10", Sprite("AnimationPanel_00", "2D1_2"));
		Play.Seconds(3);
		ARCamera.Show("endlineBg");
		ARCamera.Show("endlineKey2");
		Assert.False(UC.ui_Root.activeSelf);
		ARCamera.Show("endlineKey1");
		ScorePanel score = ScorePanel.instance;
		Assert.True(score.gameObject.activeSelf);
		// Scores are listed highest first, and 200 earns the title Bad, the same band
		// TitlesFollowTheScoreBands checks.
		Assert.Equal("Player2  250\nPlayer1  200\n", score.scoreLabel.text);
		Assert.Equal("Bad", score.titleLabel.text);
		Assert.False(UC.alive);
	}

	[Fact]
	public void FinishLineTimeoutEndsTheTurn()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// BegainEndLineScan(true) starts the finish-line scan directly. Letting its 30 s run out
		// ends the turn as a defeat.
		AR.BegainEndLineScan(true);
		Play.Seconds(3.2f);
		Play.Click("RedPlayTime");
		Play.Seconds(30);
		Assert.Equal("SORRY!", PlayerEndManager.Instance.instance.title.text);
		Assert.Equal(2, GameManager.instance.currentPlayer.color);
	}

	static void HitFlag(GameObject flag)
	{
		// Two frames on the player and then two frames away at x 50, so each call is a contact
		// that starts and ends.
		flag.transform.position = GM.Me().GL.player.position;
		Play.Seconds(0.04f);
		flag.transform.position = new Vector3(50, 0, 0);
		Play.Seconds(0.04f);
	}

	[Fact]
	public void FlagWithFewCoinsOpensTheScanThenKills()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameObject flag = Play.Spawn("Land/Map_block_17", 50, 0).transform.Find("Win").gameObject;
		HitFlag(flag);
		Assert.True(ColliderControl.meetWin);
		Assert.True(UC.b_Pause);
		Assert.Equal("3", UC._countDownLable.text);
		// The flag paused the run. Unpausing by hand lets the second touch kill the player and
		// clear meetWin.
		UC.b_Pause = false;
		HitFlag(flag);
		Assert.False(UC.alive);
		Assert.False(ColliderControl.meetWin);
		Assert.Equal("cost 2 Coin to Continue", TipsPanel.instance.message.text);
	}

	[Fact]
	public void FlagWithTwoHundredCoinsGoesToTheNextLevel()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		GameManager.instance.currentPlayer.currScore = 200;
		// At 200 coins the flag shows the win tips with the coin count and pauses the run.
		// Continuing loads Prepare, moves player 0 to Level_02 and passes the turn to color 2.
		HitFlag(Play.Spawn("Land/Map_block_17", 50, 0).transform.Find("Win").gameObject);
		GameObject tips = GameObject.Find("WinTipsPanel(Clone)");
		Assert.Equal("[ffff00]200[-]", tips.transform.Find("currentCoin").GetComponent<UILabel>().text);
		Assert.True(UC.b_Pause);
		Play.Click("continueBtn");
		Assert.Equal("Prepare", EngineHost.SceneName);
		Assert.Equal("Level_02", GameManager.instance.players[0].currLevel);
		Assert.Equal(2, GameManager.instance.currentPlayer.color);
	}

	/// <summary>The rock met is the one broken, though a later rock further on has started before the meeting.</summary>
	[Fact]
	public void EveryCompanionBreaksTheRockAndLeavesOnALaterLandLevel()
	{
		for (int companion = 1; companion <= 4; companion++)
		{
			Play.Load("Level_03");
			EngineHost.Step(Play.Frame);
			// Only the first block returned is met; the later one at x 50 has already started. The
			// assertion checks that the met rock is the one that breaks.
			GameObject met = Play.ReachTheFirstOfTwo("Land/Map_block_3", GM.Me().GL.player.position.x)[0];
			ScanCommon._Character = companion;
			UC.CharactorChange();
			GameObject.Find("CharacterParent").transform.GetChild(0).gameObject.SendMessage("MalinHitRock");
			Assert.True(met.transform.Find("Rock").GetComponent<Animator>().GetBool("BreackRock"));
			Assert.True(GM.Me().GL.destoryAudio.isPlaying);
			// Within 2.1 s the companion leaves CharacterParent, for each of the four companion
			// numbers.
			Play.Seconds(2.1f);
			Assert.Equal(0, GameObject.Find("CharacterParent").transform.childCount);
		}
	}
}
