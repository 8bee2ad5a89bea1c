/*
 * Tests swimming in Level_02. Each test loads the scene, steps one frame, then spawns level 2 map
 * blocks from the Water resources near the player. It then checks the movement flags, animator
 * parameters, background speed, pause and alive state, and the tips panel. SpawnAtPlayer aligns a
 * named child of a block with the player. GM.Me() is the route to the player, its controller and
 * the UI state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WaterTests
{
	/// <summary>
	/// Both getters go through GM.Me() on every access.
	/// </summary>
	static UICalling UC { get { return GM.Me().UC; } }

	static GameObject Player { get { return GM.Me().L2GL.Player; } }

	/// <summary>A level 2 block placed so that its child NAME stands on the player.</summary>
	static GameObject SpawnAtPlayer(int block, string name)
	{
		GameObject spawned = Play.Spawn("Water/Level2_Map_block_" + block, 0, 0);
		Vector3 offset = spawned.transform.Find(name).localPosition;
		// The block is first spawned at the origin, then moved by the player position minus the
		// child's local offset. For example, with the player at (2, 1) and the child at local (3,
		// 0.5), the block goes to (-1, 0.5) and the child lands on (2, 1). This holds while the
		// spawned block has unit scale and no rotation.
		spawned.transform.position = Player.transform.position - offset;
		return spawned;
	}

	[Fact]
	public void SwimUpDiveRideAWaveAndGetBitten()
	{
		Play.Load("Level_02");
		EngineHost.Step(Play.Frame);
		Play.Key(KeyCode.Space);
		Play.Seconds(0.3f);
		// Measured 0.3 s after Space, the player must be above 0.5. One second later it must be
		// more than one unit below that height.
		float top = Player.transform.position.y;
		Assert.True(top > 0.5f);
		Play.Seconds(1);
		Assert.True(Player.transform.position.y < top - 1);

		Play.Key(KeyCode.Space);
		Play.Seconds(0.3f);
		top = Player.transform.position.y;
		// Q sets the controller flag to 2. Once the flag changes again, the player must be at
		// least two units below where it was when Q was pressed.
		Play.Key(KeyCode.Q);
		Assert.Equal(2, GM.Me().L2PC.flag);
		Play.Until(() => GM.Me().L2PC.flag != 2, 1);
		Assert.True(Player.transform.position.y <= top - 2);

		// The block is lifted one unit after alignment, so the wave sits above the player. Riding
		// it sets the background speed to 15 and snaps the player to the wave's height. After 0.7
		// s the speed returns to 5.
		SpawnAtPlayer(4, "Wave").transform.Translate(new Vector3(0, 1, 0));
		Play.Seconds(0.04f);
		Assert.True(Waves_Control.is_wave);
		Assert.Equal(15, GM.Me().L2GS.back_moveSpeed);
		Assert.Equal(GameObject.Find("Wave").transform.position.y, Player.transform.position.y);
		Play.Seconds(0.7f);
		Assert.False(Waves_Control.is_wave);
		Assert.Equal(5, GM.Me().L2GS.back_moveSpeed);

		// The bite must start within two frames of contact and be over within three seconds.
		SpawnAtPlayer(2, "Piranha");
		Play.Seconds(0.04f);
		Assert.True(GM.Me().L2GL.Bitting_Fish.activeSelf);
		Assert.True(Level_02_PlayerStirck.Piranha_Fish_bite);
		Play.Seconds(3);
		Assert.False(GM.Me().L2GL.Bitting_Fish.activeSelf);
		Assert.False(Level_02_PlayerStirck.Piranha_Fish_bite);
	}

	/// <summary>The chasing fish kept in range bites, backs off and cools down, 2.5 s at least, before its next bite.</summary>
	[Fact]
	public void TheChasingFishCoolsDownBetweenBites()
	{
		Play.Load("Level_02");
		EngineHost.Step(Play.Frame);
		Animator fish = GM.Me().L2GL.sbfish.GetComponent<Animator>();
		List<float> bites = new List<float>();
		for (int i = 0; i < 600; i++)
		{
			// The fish is pinned three units left of the player before each frame. A bite is
			// counted only when SBFishBite turns from false to true across a step, and it is
			// stamped with the time after that step. Over 600 frames there must be at least two
			// bites, each 2.5 s or more after the previous one.
			fish.transform.position = Player.transform.position - new Vector3(3, 0, 0);
			bool biting = fish.GetBool("SBFishBite");
			EngineHost.Step(Play.Frame);
			if (!biting && fish.GetBool("SBFishBite")) bites.Add(Time.time);
		}
		Assert.True(bites.Count >= 2);
		for (int i = 1; i < bites.Count; i++) Assert.True(bites[i] - bites[i - 1] >= 2.5f);
	}

	/// <summary>The rock that the swimmer reaches moves, though a later rock further on has started before it.</summary>
	[Fact]
	public void TheSwimmerMeetsTheRockItReaches()
	{
		Play.Load("Level_02");
		EngineHost.Step(Play.Frame);
		GameObject[] rocks = Play.ReachTheFirstOfTwo("Water/Level2_Map_block_5", Player.transform.position.x);
		// The pause must be on, and only the first rock's FollowerRockMove must be set.
		Assert.True(UC.b_Pause);
		Assert.True(rocks[0].transform.Find("Rock").GetComponent<Animator>().GetBool("FollowerRockMove"));
		Assert.False(rocks[1].transform.Find("Rock").GetComponent<Animator>().GetBool("FollowerRockMove"));
	}

	[Fact]
	public void SwimLevelFlagWithFewCoinsOpensTheScanThenKills()
	{
		Play.Load("Level_02");
		EngineHost.Step(Play.Frame);
		GameObject flag = SpawnAtPlayer(17, "Win").transform.Find("Win").gameObject;
		Play.Seconds(0.04f);
		Assert.True(ColliderControl.meetWin);
		Assert.True(UC.b_Pause);
		// The pause is cleared and the flag moved away to end the first contact. Moving the flag
		// back onto the player makes a second contact, which is expected to kill the player and
		// ask for 2 coins.
		UC.b_Pause = false;
		flag.transform.position = new Vector3(50, 0, 0);
		Play.Seconds(0.04f);
		flag.transform.position = Player.transform.position;
		Play.Seconds(0.04f);
		Assert.False(UC.alive);
		Assert.True(GM.Me().L2GL.PlayerAnim.GetBool("Die"));
		Assert.Equal("cost 2 Coin to Continue", TipsPanel.instance.message.text);
	}

	[Fact]
	public void AnObstacleThenTwoGroundContactsFailTheTurn()
	{
		Play.Load("Level_02");
		EngineHost.Step(Play.Frame);
		SpawnAtPlayer(6, "Coral");
		Play.Seconds(0.04f);
		Assert.False(UC.alive);
		// Hitting the coral must kill the player at once and disable the obstacle's collider. The
		// Die animation follows within two seconds, and the tips panel appears only after it.
		Assert.False(GameObject.FindWithTag("Obstacle").GetComponent<BoxCollider2D>().enabled);
		Play.Until(() => GM.Me().L2GL.PlayerAnim.GetBool("Die"), 2);
		Assert.Null(GameObject.Find("TipsPanel(Clone)"));
		Play.Until(() => GameObject.Find("TipsPanel(Clone)") != null, 1);
		Assert.Equal("cost 2 Coin to Continue", TipsPanel.instance.message.text);
	}

	[Fact]
	public void ASwimmerKilledOnTheFloorContinuesAndCollectsAgain()
	{
		Play.Load("Level_02");
		Play.Seconds(2);
		// The block is parented to groundMain and placed five units behind and three above the
		// player.
		Play.Spawn("Water/Level2_Map_block_6", Player.transform.position.x - 5, Player.transform.position.y + 3).transform.parent = GM.Me().L2GL.groundMain.transform;
		Play.Until(() => GameObject.Find("TipsPanel(Clone)") != null, 2);
		int coins = GameManager.instance.currentPlayer.currScore;
		// Clicking the tips button costs 2 coins. WhiteBallControl is then sent to the
		// resurrection object, and after ten seconds the player must be alive again at x = 3.76.
		TipsPanel.instance.button.SendMessage("OnClick");
		Assert.Equal(coins - 2, GameManager.instance.currentPlayer.currScore);
		Play.Seconds(0.6f);
		UC._resurrection.SendMessage("WhiteBallControl");
		Play.Seconds(10);
		Assert.True(UC.alive);
		Assert.False(TipsPanel.instance.gameObject.activeSelf);
		Assert.Equal(3.76f, Player.transform.position.x);
		coins = GameManager.instance.currentPlayer.currScore;
		// A coin block placed eight units behind the player must raise the score, so collection
		// works again after the continue.
		Play.Spawn("Water/Level2_Map_block_1", Player.transform.position.x - 8, Player.transform.position.y);
		Play.Seconds(0.1f);
		Assert.True(GameManager.instance.currentPlayer.currScore > coins);
	}
}
