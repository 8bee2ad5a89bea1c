/*
 * Drives the first land level frame by frame through Play and checks the running game against
 * fixed expectations. It covers the scrolling layers, the order in which ground blocks appear and
 * vanish, jumping and the quick fall, coins and the power bar, the sprint, hits that are paid for
 * with coins or end the turn after a failed scan, the wave, and the pause button. Each test starts
 * from Play.Load, which resets the engine, restores the game's statics and seeds Random with 1, so
 * positions and timings repeat from run to run.
 */
using UnityEngine;
using Xunit;

public class LandTests
{
	/// <summary>
	/// Read through GM.Me() on every use rather than stored, since each Play.Load builds a new
	/// scene.
	/// </summary>
	static UICalling UC { get { return GM.Me().UC; } }

	static Transform Player { get { return GM.Me().GL.player; } }

	[Fact]
	public void RunScrollsTheLayersSpawnsGroundInOrderAndJumpsOnlyFromTheGround()
	{
		Play.Load("Level_01");
		Play.Seconds(1);
		// After 50 frames the ground and the two backgrounds are expected at three different x
		// positions, each checked to two decimal places.
		Assert.Equal(-5, GameObject.Find("GroundMain").transform.position.x, 2);
		Assert.Equal(-4, GameObject.Find("Back").transform.position.x, 2);
		Assert.Equal(-3.5f, GameObject.Find("Back2").transform.position.x, 2);

		// One second in, block 1 of the sequence exists and block 2 does not yet. 3.2 seconds
		// later block 0 has been removed, block 2 sits near x 20, and mapNum shows three entries
		// used.
		Assert.NotNull(GameObject.Find("Map_block_1(Clone)"));
		Assert.Null(GameObject.Find("Map_block_2(Clone)"));
		Play.Seconds(3.2f);
		Assert.Null(GameObject.Find("Map_block_0(Clone)"));
		Assert.InRange(GameObject.Find("Map_block_2(Clone)").transform.position.x, 19.9f, 20.6f);
		Assert.Equal(3, GM.Me().GL.ic.mapNum);

		Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
		Play.Key(KeyCode.Space);
		// A grounded Space sets the upward speed to exactly √(6·9.81) ≈ 7.67, checked to three
		// decimals.
		Assert.Equal(Mathf.Sqrt(6 * 9.81f), body.velocity.y, 3);
		Play.Seconds(0.3f);
		Assert.True(Player.position.y > 1);
		float rising = body.velocity.y;
		// A second Space in mid air adds no lift; the speed keeps dropping.
		Play.Key(KeyCode.Space);
		Assert.True(body.velocity.y < rising);
		// Late in the jump, so the jump's timer is still pending; the quick fall keeps on to the ground.
		Play.Seconds(0.4f);
		// Q followed by one more frame sets a fixed downward speed of -15. NPC.flag then has one
		// second to leave 3 and must land on 0, and another second to reach 1, with the player
		// back at ground height -0.5.
		Play.Key(KeyCode.Q);
		EngineHost.Step(Play.Frame);
		Assert.Equal(-15, body.velocity.y);
		Play.Until(() => GM.Me().NPC.flag != 3, 1);
		Assert.Equal(0, GM.Me().NPC.flag);
		Play.Until(() => GM.Me().NPC.flag == 1, 1);
		Assert.Equal(-0.5f, Player.position.y, 2);
	}

	/// <summary>A turn that starts at sequence entry 4: the gap over the water, then the stone.</summary>
	static void LoadAtTheGap()
	{
		Play.Load("Level_01");
		// Play.Load comes first so that GameManager.instance exists. The second load uses
		// EngineHost.LoadScene alone, which leaves the statics and this mapBlock in place for the
		// new scene to start from.
		GameManager.instance.currentPlayer.mapBlock = 4;
		EngineHost.LoadScene("Level_01");
	}

	[Fact]
	public void JumpsClearTheGapAndTheStoneAndTheGapDropsAWalkerIntoTheWater()
	{
		LoadAtTheGap();
		// With the run seeded, Space at 2.9 s clears the gap and Space 4.1 s later clears the
		// stone. Two seconds on, the player is alive and on the ground.
		Play.Seconds(2.9f);
		Play.Key(KeyCode.Space);
		Play.Seconds(4.1f);
		Play.Key(KeyCode.Space);
		Play.Seconds(2);
		Assert.True(UC.alive);
		Assert.Equal(-0.5f, Player.position.y, 2);

		LoadAtTheGap();
		// Without any jumps, the same start must kill the player within six seconds at y -6 or
		// below and offer the paid continue.
		Play.Until(() => !UC.alive, 6);
		Assert.True(Player.position.y <= -6);
		Assert.Equal("cost 2 Coin to Continue", TipsPanel.instance.message.text);
	}

	[Fact]
	public void GroundEndsWhenTheSequenceIsUsedUp()
	{
		Play.Load("Level_01");
		InstenceControl ic = GM.Me().GL.ic;
		int blocks = GameObject.Find("MapParent").transform.childCount;
		// Marking the whole sequence as used makes InstanceMap add no block. mapNum stays at the
		// sequence length, which the assertion pins at 23.
		ic.mapNum = ic.arrey.mapArray().Length;
		ic.InstanceMap(40);
		Assert.Equal(blocks, GameObject.Find("MapParent").transform.childCount);
		Assert.Equal(23, ic.mapNum);
	}

	/// <summary>A coin kept beside the player for three frames; it counts once.</summary>
	static void Coin() { Play.HoldCoin<CoinControl>(Player); }

	[Fact]
	public void CoinsAddScoreAndPowerTipAtEachHundredAndOfferTheScanAtTwoHundred()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// One coin adds 1 to the score, the label and the power; the bar shows power as a fraction
		// of 12.
		Coin();
		Assert.Equal(1, GameManager.instance.currentPlayer.currScore);
		Assert.Equal("1", UC._coinCount.text);
		Assert.Equal(1, UC.power);
		Assert.Equal(1 / 12f, Singleton<UILevel1Common>.Instance.bar.fillAmount, 3);
		Assert.True(UC._coinSound.isPlaying);

		// With gold doubling on, one coin takes the score from 1 to 3.
		UC._goldx2.GoldX2SkillControl();
		Coin();
		Assert.Equal(3, GameManager.instance.currentPlayer.currScore);
		// Power is capped at 12, so a coin collected at 12 leaves it there.
		UC.power = 12;
		Coin();
		Assert.Equal(12, UC.power);

		// 98 is set so the next coin crosses 100, which opens the tips panel but not the win
		// button. Crossing 200 shows the win button and sets isShowWin.
		GameManager.instance.currentPlayer.currScore = 98;
		Coin();
		Assert.Equal("You have earned 100 coins!", TipsPanel.instance.message.text);
		Assert.True(TipsPanel.instance.gameObject.activeSelf);
		Assert.False(UC.showWinBtn.activeSelf);
		GameManager.instance.currentPlayer.currScore = 198;
		Coin();
		Assert.True(UC.showWinBtn.activeSelf);
		Assert.True(GameManager.instance.currentPlayer.isShowWin);
	}

	[Fact]
	public void SprintSpendsAFullBarAndCarriesThePlayerForward()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// At 11 power the A key starts no sprint, so flag never becomes 4.
		UC.power = 11;
		Play.Key(KeyCode.A);
		Assert.NotEqual(4, GM.Me().NPC.flag);

		UC.power = 12;
		// The bar is filled first so that the later check of it dropping to 0 means something.
		Singleton<UILevel1Common>.Instance.Level1BarUp(12);
		Play.Key(KeyCode.A);
		// A sprint empties the power and the bar and turns off the player's box collider; the halo
		// appears one frame later.
		Assert.Equal(4, GM.Me().NPC.flag);
		Assert.Equal(0, UC.power);
		Assert.Equal(0, Singleton<UILevel1Common>.Instance.bar.fillAmount);
		Assert.False(Player.GetComponent<BoxCollider2D>().enabled);
		Play.Seconds(0.02f);
		Assert.True(GM.Me().GL.sprint_Halo.activeSelf);

		float start = Player.position.x, furthest = start;
		// Samples x each frame for up to 100 frames while the collider stays off, keeping the
		// furthest point. The sprint must carry the player more than 5.5 units ahead, after which
		// the halo goes and the player settles between x 2.4 and 2.61.
		for (int i = 0; i < 100 && !Player.GetComponent<BoxCollider2D>().enabled; i++)
		{
			Play.Seconds(0.02f);
			furthest = Mathf.Max(furthest, Player.position.x);
		}
		Assert.True(furthest > start + 5.5f);
		Assert.False(GM.Me().GL.sprint_Halo.activeSelf);
		Play.Seconds(2);
		Assert.InRange(Player.position.x, 2.4f, 2.61f);
	}

	[Fact]
	public void AHitCostsTwoCoinsToContinueAndAfterAFailedScanEndsTheTurn()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// Ten coins, so the two-coin continue can be paid and checked as 10 becoming 8.
		GameManager.instance.currentPlayer.currScore = 10;
		// Block 5 is placed half a unit above the player, so its stone meets the player within two
		// frames.
		Play.Spawn("Land/Map_block_5", Player.position.x, Player.position.y + 0.5f);
		Play.Seconds(0.04f);
		Assert.False(UC.alive);
		Assert.True(GM.Me().GL.player_anim.GetBool("Die"));
		Assert.True(GameObject.Find("DieARLoad") != null);
		Assert.Equal("cost 2 Coin to Continue", TipsPanel.instance.message.text);

		// Paying through the tips button takes two coins and closes the panel. The white ball
		// shows 0.6 s later, and WhiteBallControl revives the player at (2.61, 3.1, -3) with the
		// invincible halo and background music on. The ball is gone two frames later and the halo
		// after 2.1 s.
		TipsPanel.instance.button.SendMessage("OnClick");
		Assert.Equal(8, GameManager.instance.currentPlayer.currScore);
		Assert.False(TipsPanel.instance.gameObject.activeSelf);
		Play.Seconds(0.6f);
		Assert.True(GM.Me().GL.whiteBall.activeSelf);
		UC._resurrection.SendMessage("WhiteBallControl");
		Assert.True(UC.alive);
		Assert.Equal(new Vector3(2.61f, 3.1f, -3), Player.position);
		Assert.True(GM.Me().GL.Invincible_Halo.activeSelf);
		Assert.True(GM.Me().CG.bgSound.isPlaying);
		Play.Seconds(0.04f);
		Assert.False(GM.Me().GL.whiteBall.activeSelf);
		Play.Seconds(2.1f);
		Assert.False(GM.Me().GL.Invincible_Halo.activeSelf);

		// After ARDefeat, a further hit gives no paid continue: the end panel reads SORRY! and the
		// current player's color becomes 2.
		UC.ARDefeat();
		Play.Spawn("Land/Map_block_5", Player.position.x, Player.position.y + 0.5f);
		Play.Seconds(0.04f);
		PlayerEndPanel end = PlayerEndManager.Instance.instance;
		Assert.True(end.gameObject.activeSelf);
		Assert.Equal("SORRY!", end.title.text);
		Assert.Equal(2, GameManager.instance.currentPlayer.color);
	}

	[Fact]
	public void TheWaveShakesTheCameraKillsOnceAndFallsBackAfterTheContinue()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// The camera's resting spot. The camera must leave it while the wave is three units behind
		// the player, and must be back exactly three seconds after the continue.
		Vector3 cameraSpot = new Vector3(6.293037f, 0, -50);
		GameObject wave = GM.Me().GL.Level1_wave;
		wave.transform.position = new Vector3(Player.position.x - 3, 0, 0);
		Play.Seconds(0.1f);
		Assert.NotEqual(cameraSpot, GM.Me().GL.camera2d.transform.position);
		// The wave has five seconds to kill the player. After paying and WhiteBallControl, the
		// player must still be alive three seconds later.
		Play.Until(() => !UC.alive, 5);
		Play.Seconds(1);
		TipsPanel.instance.button.SendMessage("OnClick");
		Play.Seconds(0.6f);
		Assert.False(TipsPanel.instance.gameObject.activeSelf);
		UC._resurrection.SendMessage("WhiteBallControl");
		Play.Seconds(3);
		Assert.True(UC.alive);
		Assert.Equal(cameraSpot, GM.Me().GL.camera2d.transform.position);
	}

	[Fact]
	public void PauseIsRefusedWhileDead()
	{
		Play.Load("Level_01");
		EngineHost.Step(Play.Frame);
		// Marking the player dead is enough for the Pause button to be ignored.
		UC.alive = false;
		Play.Click("Pause");
		Assert.False(UC.b_Pause);
		Assert.False(UC._pausePanel.gameObject.activeSelf);
	}
}
