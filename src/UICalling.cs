/*
 * Drives the in-level UI and game flow. Awake restores the current player's score and map
 * position, tints the player sprite by colour, keeps the AR camera object across scene loads and
 * starts the second counter. Coin pickups go through ScoreAdd and addCoin, which update the label,
 * the power bar and the win flag. AR scan outcomes arrive through the Success and Defeat methods,
 * which show the game scene again and apply a skill or resurrection. A death without a scan goes
 * through Is_Fail to Win(false) and the next player. updateCurrInfo writes score, time, pass and
 * map position back to GameManager's current player.
 */
using UnityEngine;
using System.Collections;

public class UICalling : MonoBehaviour
{
	/// <summary>
	/// Coin threshold; once score reaches it, every addCoin call sets the win flags.
	/// </summary>
	public static int winCoin = 200;
	
	public UILabel currentPlayer;
	
	public bool b_Pause = false;
	
	public UILabel _NameLabel;
	
	public UILabel _WinLabel;
	
	public TweenPosition _pausePanel;
	
	public GameObject showWinBtn;
	
	public TweenPosition _DiePanel;
	
	public Object _ARcamera;
	private GameObject _ARParent;
	/// <summary>
	/// Static, so it survives scene reloads: the AR camera is instantiated on the first Awake only,
	/// and later Awakes find it by the ARRoot tag.
	/// </summary>
	public static bool IsHaveMusicBk = false;
	
	public int zhuziNum = 0;
	
	public Level_2_InvincibleSkill _L2InvincibleSkill;
	public InvincibleSkill _invincible;
	
	public GoldX2Skill _goldx2;
	
	public Level_2_SprintSkill _L2sprint;
	public SprintSkill _sprintPower;
	
	public Resurrectionskills _resurrection;
	
	public UILabel _coinCount;
	
	public AudioSource _coinSound;
	
	public int score = 0;
	/// <summary>
	/// Capped at 12 in ScoreAdd.
	/// </summary>
	public int power = 0;
	
	public string sceneName;
	
	public string nextLevel;
	
	/// <summary>
	/// Whole seconds counted by CalcTime; zeroed on failure in updateCurrInfo.
	/// </summary>
	private int lastTime  = 0;//时间记录
	
	public TweenPosition _winPanel;
	public TweenPosition _failPanel;
	private bool fail = false;
	
	public GameObject ui_Root;
	public GameObject gameScene;
	
	public Transform Obstacle;
	
	public GameObject player;
	
	public bool arScene = false;
	
	public bool alive = true;
	
	public bool stop_IEnumerator = false;
	
	public Object Character_Malin;
	public Object Character_Blue;
	public Object Character_Green;
	public Object Character_Panada;
	public GameObject CharacterParent;
	
	public GameObject camera2d;
	private GameObject target;
	
	public UILabel _countDownLable;
	public TweenAlpha _countDownAlpha;
	public TweenScale _countDownScale;
	
	public bool can_run = false;
	
	public GameObject _scanDead1;
	public GameObject _scanDead2;
	
	/// <summary>
	/// Set by ARDefeat, so the next Is_Fail ends the run instead of offering a paid continue.
	/// </summary>
	private bool scanFail = false;
	
	void Awake()
	{
		score = GameManager.instance.currentPlayer.currScore;
		currentPlayer.text = "player" + GameManager.instance.currentPlayer.color;
		// Only assigned a real renderer when one of the level controllers exists; otherwise there
		// is nothing to tint, as a renderer made with new is not a working component.
		SpriteRenderer _spriteRend = null;
		// Which level controller exists decides whether the saved mapBlock restores ic.mapNum or
		// ic.index.
		if (GM.Me().GL) {
			GM.Me().GL.ic.mapNum = GameManager.instance.currentPlayer.mapBlock;
			_spriteRend = GM.Me().GL.player.transform.GetComponent<SpriteRenderer>();
		}
		else if (GM.Me().L2GL) {
			GM.Me().L2GL.ic.index = GameManager.instance.currentPlayer.mapBlock;
			_spriteRend = GM.Me().L2GL.player.transform.GetComponent<SpriteRenderer>();
		}
		
		Debug.Log("GameManager.instance.currentPlayer.mapBlock=" + GameManager.instance.currentPlayer.mapBlock);
		if (_spriteRend != null) {
			// Colours 2–4 swap the shader; any other colour keeps the default material.
			switch (GameManager.instance.currentPlayer.color)
			{
			case 2:
				_spriteRend.material.shader = Shader.Find("Sprites/Green");
			break;
			case 3:
				_spriteRend.material.shader = Shader.Find("Sprites/Blue");
			break;
			case 4:
				_spriteRend.material.shader = Shader.Find("Sprites/Yellow");
			break;
			
			}
		}
		_coinCount.text = score.ToString();
		_countDownLable.text = string.Empty;
		// The countdown tweens stay off until a countdown coroutine starts.
		_countDownAlpha.enabled = false;
		_countDownScale.enabled = false;
		
		if (!IsHaveMusicBk)
		{
			_ARParent = Instantiate(_ARcamera) as GameObject;
			IsHaveMusicBk = true;
		}
		else
		{
			_ARParent = GameObject.FindWithTag("ARRoot");
		}

		DontDestroyOnLoad(_ARParent);
		
		arScene = false;
		
		StartCoroutine("CalcTime");
	}

	public void Pause()
	{
		// Pausing is ignored when already paused or after death.
		if (!b_Pause && GM.Me().UC.alive)
		{
			b_Pause = true;
			_pausePanel.gameObject.SetActive(true);
			_pausePanel.PlayForward();
		}
	}
		
	public void EnemyUI()
	{
		StartCoroutine("Load_AR_Scene");
	}
		
	void ArSceneName()
	{
		GM.Me().ST.ScanTargetSelect();
	}
	
	/// <summary>
	/// Shows 3, 2, 1 one second apart, then after 0.1 s hides the game and UI and opens the AR scan
	/// target.
	/// </summary>
	IEnumerator Load_AR_Scene()
	{
		_countDownLable.text = string.Empty;
		_countDownAlpha.enabled = true;
		_countDownScale.enabled = true;
		_countDownAlpha.PlayForward();
		_countDownScale.PlayForward();
		
		int count = 3;
		while(count > 0)
		{
			_countDownLable.text = count.ToString();
			yield return new WaitForSeconds(1f);
			count--;
		}
		_countDownLable.text = string.Empty;
		_countDownAlpha.enabled = false;
		_countDownScale.enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		ui_Root.SetActive(false);
		gameScene.SetActive(false);
		ArSceneName();
		GM.Me().ST.ShowARUIRoot();
		GM.Me().ST.ShowARChild();
	}
	
	public void TreeSkillARLoad()
	{
		ui_Root.SetActive(false);
		gameScene.SetActive(false);

		// Additive loading keeps the running level in memory underneath.
		Application.LoadLevelAdditive("PowerSkill");
	}
	
	public void InvincibleARSuccess()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		Singleton<ClearObjects>.Instance.ClearSome();
		
		// Level_02 uses its own skill components; any scene name not listed only restores the UI
		// and leaves the game paused.
		if (sceneName.Equals("Level_02"))
		{
			b_Pause = false;
			_pausePanel.PlayReverse();
			_L2InvincibleSkill.InvincibleSkillControl();
		}		
		else if (sceneName.Equals("Level_01")
		         || sceneName.Equals("Level_03") 
		         || sceneName.Equals("Level_04"))
		{
			b_Pause = false;
			_pausePanel.PlayReverse();
			_invincible.InvincibleSkillControl();
		}
	}
	
	public void GoldX2ARSuccess()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		Singleton<ClearObjects>.Instance.ClearSome();
		
		b_Pause = false;
		_pausePanel.PlayReverse();
		_goldx2.GoldX2SkillControl();
		
	}
	
	public void SprintSkillARSuccess()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		Singleton<ClearObjects>.Instance.ClearSome();
		
		if (sceneName.Equals("Level_02"))
		{
			b_Pause = false;
			_pausePanel.PlayReverse();
			_L2sprint.Level_2_SprintSkillControl();
		}		
		else if (sceneName.Equals("Level_01") 
		         || sceneName.Equals("Level_03") 
		         || sceneName.Equals("Level_04"))
		{
			b_Pause = false;
			_pausePanel.PlayReverse();
			_sprintPower.SprintSkillControl();
		}
	}
	
	public void TreeSkillARDefeat()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
	
		Singleton<ClearObjects>.Instance.ClearSome();
	}
	
	public void DieARLoad()
	{
		Debug.Log("DieARLoad");
		ui_Root.SetActive(false);
		gameScene.SetActive(false);
		//加载死亡障碍
		GM.Me().ST.ScanTargetSelect(ARControl.ARGroup.GROUP_61);
		GM.Me().ST.ShowARUIRoot();
		GM.Me().ST.ShowARChild();
		
		Singleton<ClearObjects>.Instance.ClearSome();
		GM.Me().CG.player_anim.SetBool("Die", true);
	}
	
	IEnumerator Suduyujiqing()
	{
		AsyncOperation async = Application.LoadLevelAdditiveAsync("ScanDieAr");
		yield return async;
	}
	
	public void DieARSuccess()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		GM.Me().ST.HideARUIRoot();
		GM.Me().ST.HideARChild();
		Singleton<ClearObjects>.Instance.ClearSome();
		TipsPanel.instance.gameObject.SetActive(false);
		_resurrection.ResurrectionControl();
		_DiePanel.PlayReverse();
	}
	
	public void DieARDefeat()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		GM.Me().ST.HideARUIRoot();
		GM.Me().ST.HideARChild();
	}
	
	public void ScoreAdd()
	{
		// Coins are doubled while the gold x2 skill runs.
		if (_goldx2.goldx2_begin)
		{	
			addCoin(2);
		} else {
			addCoin(1);
		}
		
		power++;
		
		// For example, power 12 plus one coin stays at 12.
		if (power > 12)
		{
			power = 12;
		}
		
		// Level_02 and any unlisted scene go to the level-2 fly bar.
		if (sceneName == "Level_01" || sceneName == "Level_03" || sceneName == "Level_04")
		{
			Singleton<UILevel1Common>.Instance.Level1BarUp(power);
		}
		else
		{
			Singleton<UILevel2Common>.Instance.SetUpFly();			
		}
	}
	
	public void addCoin(int addCoin)
	{
		// Score lives on the GameManager player, so it carries over between scenes; the local copy
		// mirrors it.
		GameManager.instance.currentPlayer.currScore += addCoin;
		score = GameManager.instance.currentPlayer.currScore;
		_coinCount.text = GameManager.instance.currentPlayer.currScore.ToString();
		_coinSound.Play();
		if (score >= winCoin)
		{
			GM.Me().showScanWin(true);
			GameManager.instance.currentPlayer.isShowWin = true;
		}
		showCoinTip();
	}
	
	public void showWin()
	{
		alive = false;
		Win(true);
		Debug.Log("addCoin  win");
	}
	
	private void showCoinTip()
	{
		// Tips appear only on exact multiples of 100. A doubled pickup from 99 to 101 skips the
		// 100 tip.
		if (score > 0 && score % 100 == 0)
		{
			TipsPanel.instance.ShowMessage("You have earned " + score + " coins!", tipsType.window);
		}
	}

	//控制Bar
	public void Sprint_Control_Bar()
	{
		Singleton<UILevel1Common>.Instance.Level1BarDown();
	}
	
	public void Continue()
	{
		_pausePanel.PlayReverse();
		b_Pause = false;
	}
	
	public void Restart()
	{
		// Zeroes the stored coin count before reloading the same scene through the loading scene.
		PlayerPrefs.SetInt("_STATUS_COIN_COUNT", 0);
		LoadingTest.NextLevelName = sceneName;
		Application.LoadLevel("LoadingTest");
	}
	
	public void NextLevel()
	{
		GM.Me().GSC.WinOrFailConfig(score, player);
		DontDestroyOnLoad(GameObject.Find("TextureBufferCamera"));
		Application.LoadLevel("LoadingTest");
	}

	IEnumerator CalcTime()
	{
		// The first tick lands three seconds after Awake.
		yield return new WaitForSeconds(2f);
		while (true)
		{
			yield return new WaitForSeconds(1f);
			lastTime++;
		}
	}

	private void Win(bool win)
	{
		Debug.LogError("win");
		StopCoroutine("CalcTime");
		if (win)
		{
			// Passes the current fail field.
			updateCurrInfo(fail);
			// A player at or above the threshold gets the score panel; anyone else gets the end
			// panel with a next-level option.
			if (GameManager.instance.currentPlayer.currScore >= winCoin)
			{
				ScorePanel.instance.Calc();
			}
			else
			{
				MySington<PlayerEndManager>.Instance.instance.show(true);
				MySington<PlayerEndManager>.Instance.instance.showNextLevel();
				MySington<PlayerEndManager>.Instance.instance.FreshView(false);
			}
			Debug.Log("ScorePanel.instance.Calc();");
		}
		else
		{	
			MySington<PlayerEndManager>.Instance.instance.FreshView(fail);
			Debug.Log("PlayerEndPanel.instance.FreshView  fail=" + fail);
			// Failure hands control straight to the next player.
			NextPlayer();
		}
	}

	public void NextPlayer()
	{
		GameManager.instance.NextPlayer();
		fail = false;
		// The scan-win indicator is hidden only when the new player has not reached the threshold.
		if (!GameManager.instance.currentPlayer.isShowWin)
		{
			GM.Me().showScanWin(false);
		}
	}

	public void updateCurrInfo(bool fail)
	{
		bool pass = true;
		if (fail)
		{
			lastTime = 0;
			pass = false;
		}
		Debug.LogError(GameManager.instance.currentPlayer.color + "完成..");
		GameManager.instance.currentPlayer.totalScore += score;
		GameManager.instance.currentPlayer.lastTime = lastTime;
		GameManager.instance.currentPlayer.pass = pass;
		int num = 0;
		if (pass)
		{
			num = 0;
		}
		else
		{
			// A failed run rewinds two blocks: index 10 is saved as mapBlock 8.
			num = -2;
		}
		if (GM.Me().GL)
		{
			GameManager.instance.currentPlayer.mapBlock = GM.Me().GL.ic.mapNum + num;
		}
		// If both controllers exist, this L2GL value overwrites the GL one.
		if (GM.Me().L2GL)
		{
			GameManager.instance.currentPlayer.mapBlock = GM.Me().L2GL.ic.index + num;
		}
	}

	public void Is_Fail()
	{
		if (!scanFail)
		{
			// Without a failed scan, the player is offered a continue for 2 coins, handled by
			// ContinueGame.
			TipsPanel.instance.Show("cost 2 Coin to Continue", new TipsPanel.CallBack(ContinueGame), tipsType.againView);
		}
		else
		{
			scanFail = false;
			fail = true;
			Win(false);
		}
	}

	public void ContinueGame()
	{
		// Deducts from both the local and stored score, then resurrects through the same path as a
		// successful death scan.
		score -= 2;
		_coinCount.text = score.ToString();
		GameManager.instance.currentPlayer.currScore -= 2;
		GM.Me().UC.DieARSuccess();
	}
	
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(2f);
		_failPanel.gameObject.SetActive(true);
		_failPanel.PlayForward();
	}
	
	public void CharactorChange()
	{
		// The value 5 also spawns the Marlin prefab; any other unmatched value spawns nothing.
		if (ScanCommon._Character == (int)ARControl.Character.MARLIN)
		{
			target = Instantiate(GM.Me().UC.Character_Malin) as GameObject;
			target.transform.parent = GM.Me().UC.CharacterParent.transform;
			
		}
		else if (ScanCommon._Character == (int)ARControl.Character.BLUE)
		{
			target = Instantiate(GM.Me().UC.Character_Blue) as GameObject;
			target.transform.parent = GM.Me().UC.CharacterParent.transform;
		}
		else if (ScanCommon._Character == (int)ARControl.Character.GREEN)
		{
			target = Instantiate(GM.Me().UC.Character_Green) as GameObject;
			target.transform.parent = GM.Me().UC.CharacterParent.transform;
		}
		else if (ScanCommon._Character == (int)ARControl.Character.BANDA)
		{
			target = Instantiate(GM.Me().UC.Character_Panada) as GameObject;
			target.transform.parent = GM.Me().UC.CharacterParent.transform;
		}
		else if (ScanCommon._Character == 5)
		{
			target = Instantiate(GM.Me().UC.Character_Malin) as GameObject;
			target.transform.parent = GM.Me().UC.CharacterParent.transform;
		}
	}
	
	public void ARSuccess()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		GM.Me().ST.RedPauseTimes();
		GM.Me().ST.HideARUIRoot();
		GM.Me().ST.HideARChild();
		Singleton<ClearObjects>.Instance.ClearSome();
	}
	
	public void ArDoSuccess()
	{
		StartCoroutine("WaitTimeStart");
	}
	
	IEnumerator WaitTimeStart()
	{
		try
		{
			// Exceptions from the character spawn are swallowed, so the countdown always runs.
			CharactorChange();	
		}
		catch {}
		
		player.GetComponent<Rigidbody2D>().isKinematic = false;
		_countDownLable.text = string.Empty;
		_countDownAlpha.enabled = true;
		_countDownScale.enabled = true;
		_countDownAlpha.PlayForward();
		_countDownScale.PlayForward();
		
		int count = 3;
		while(count > 0)
		{
			_countDownLable.text = count.ToString();
			// The label is left showing 1; PlayerContinueRun clears it.
			yield return new WaitForSeconds(1f);
			count--;
		}
		
		MySington<PlayerEndManager>.Instance.instance.show(true);
	}
	
	public void PlayerContinueRun()
	{
		_countDownLable.text = string.Empty;
		_countDownAlpha.enabled = false;
		_countDownScale.enabled = false;
		
		// Removes the obstacle the player hit, so the run can resume past it.
		Destroy(Obstacle.gameObject);
		
		b_Pause = false;
		can_run = false;
		arScene = false;
		stop_IEnumerator = false;
	}
	
	public void ARDefeat()
	{
		ui_Root.SetActive(true);
		gameScene.SetActive(true);
		GM.Me().ST.HideARUIRoot();
		GM.Me().ST.HideARChild();
		Singleton<ClearObjects>.Instance.ClearSome();
		
		player.GetComponent<Rigidbody2D>().isKinematic = false;
		b_Pause = false;
		
		Debug.LogError("扫描失败");
		
		// Makes the next Is_Fail end the run.
		scanFail = true;
	}
	
	public void pauseScene()
	{
		b_Pause = true;
		GM.Me().UC.player.GetComponent<BoxCollider2D>().enabled = false;
		// With the collider off and the body kinematic, the player neither collides nor falls
		// while paused.
		GM.Me().UC.player.GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	public void meetColliderScan()
	{
		// meetWin toggles between hits. The first hit opens the AR scan and sets it; the next hit
		// while it is set kills the player, goes to Is_Fail and clears it.
		if (ColliderControl.meetWin) {
			GM.Me().UC.alive = false;
			GM.Me().CG.player_anim.SetBool("Die", true);
			GM.Me().UC.Is_Fail();
			ColliderControl.meetWin = false;
		} else {
			ColliderControl.meetWin = true;
			GM.Me().ST.showAR();
		}
	}
}
