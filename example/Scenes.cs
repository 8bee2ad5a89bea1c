// The engine's part: every scene and prefab the scripts load, built in code and wired as the
// scene files would be. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Vuforia;
using Object = UnityEngine.Object;

/// <summary>A UI button's click event: calls one method on its target.</summary>
public class Click : MonoBehaviour
{
	/// <summary>
	/// OnClick searches the public methods of target's runtime type for method and calls it with no
	/// arguments, so method must name a public method that takes no parameters. A name that matches
	/// nothing makes GetMethod return null, and the call then throws.
	/// </summary>
	public MonoBehaviour target;
	public string method;

	/// <summary>
	/// This method is private, but SendMessage("OnClick") still reaches it, and that is how
	/// Program's click command presses a button once it has found it by object name.
	/// </summary>
	void OnClick() { target.GetType().GetMethod(method).Invoke(target, null); }
}

public static class Scenes
{
	/// <summary>
	/// Only records builders by name; nothing is built until EngineHost loads a scene, which is why
	/// Main calls this before its first LoadScene. Prefab keys must equal the paths the scene
	/// builders pass to Resources.Load, such as "Land/Map_block_3" or "Character/Blue".
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Intro", () => Obj("LoadMain").AddComponent<LoadMain>());
		EngineHost.RegisterScene("main", () => Obj("Main"));
		EngineHost.RegisterScene("Prepare", Prepare);
		EngineHost.RegisterScene("LoadingTest", Loading);
		// Each land level passes its own name and the level after it. Level_01 leads to the swim
		// level Level_02, and Water sends Level_02 on to Level_03. Level_03 leads to Level_04, and
		// Level_04 goes back to Level_01.
		EngineHost.RegisterScene("Level_01", () => Land("Level_01", "Level_02"));
		EngineHost.RegisterScene("Level_03", () => Land("Level_03", "Level_04"));
		EngineHost.RegisterScene("Level_04", () => Land("Level_04", "Level_01"));
		EngineHost.RegisterScene("Level_02", Water);
		EngineHost.RegisterScene("Tutorial", Tutorial);
		EngineHost.RegisterScene("PowerSkill", PowerSkill);
		EngineHost.RegisterScene("ScanDieAr", ScanDieAr);

		EngineHost.RegisterPrefab("ARCamera", ARCamera);
		EngineHost.RegisterPrefab("PlayerEndPanel", PlayerEndPanel);
		EngineHost.RegisterPrefab("EndLinePanelTip", () => ContinuePanel("EndLinePanelTip"));
		EngineHost.RegisterPrefab("WinTipsPanel", () => ContinuePanel("WinTipsPanel"));
		EngineHost.RegisterPrefab("TipsPanel", TipsPanel);
		EngineHost.RegisterPrefab("ScorePanel", ScorePanel);
		EngineHost.RegisterPrefab("Character/Malin", () => Companion<MalinControl>("Malin"));
		EngineHost.RegisterPrefab("Character/Blue", () => Companion<BuleControl>("Blue"));
		EngineHost.RegisterPrefab("Character/Green", () => Companion<GreenControl>("Green"));
		EngineHost.RegisterPrefab("Character/Panada", () => Companion<PanadaControl>("Panada"));
		// Blocks 0 to 17 inclusive, so 18 per folder. The land level loads all 18, the swim level
		// loads blocks 1 to 17 and the tutorial loads blocks 1 to 10.
		for (int i = 0; i <= 17; i++)
		{
			// Each pass gets its own copy. The lambdas run only when a prefab is loaded, and if
			// they captured i itself, every one of them would see 18, the value that ends the
			// loop.
			int n = i;
			EngineHost.RegisterPrefab("Land/Map_block_" + n, () => LandBlock(n));
			EngineHost.RegisterPrefab("Water/Level2_Map_block_" + n, () => WaterBlock(n));
			EngineHost.RegisterPrefab("Tutorial/Map_block_" + n, () => TutorialBlock(n));
		}
		for (int i = 1; i <= 10; i++)
		{
			int n = i;
			// The Back and Tutorial folders hold tiles with the same names but different instance
			// scripts. Far BackGround_n tiles get the Back2 script, and MiddleBackGround_n tiles
			// get the plain one.
			EngineHost.RegisterPrefab("Back/BackGround_" + n, () => Tile<Back2GroundInstance>("BackGround_" + n));
			EngineHost.RegisterPrefab("Back/MiddleBackGround_" + n, () => Tile<BackGroundInstance>("MiddleBackGround_" + n));
			EngineHost.RegisterPrefab("Tutorial/BackGround_" + n, () => Tile<Tutorial_Back2GroundInstance>("BackGround_" + n));
			EngineHost.RegisterPrefab("Tutorial/MiddleBackGround_" + n, () => Tile<Tutorial_BackGroundInstance>("MiddleBackGround_" + n));
		}
	}

	// ---------------------------------------------------------------- helpers

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// Set after parenting, so x and y are relative to the parent. z is always 0 here; Front
		// moves it later where needed.
		g.transform.localPosition = new Vector3(x, y, 0);
		// Deactivated only after placing. An object made with active false is still parented and
		// positioned, but GameObject.Find cannot see it and it runs no updates until a script
		// shows it.
		if (!active) g.SetActive(false);
		return g;
	}

	static UILabel Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<UILabel>(); }

	static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method)
	{
		// Program's click command looks buttons up by name with GameObject.Find. A button under an
		// inactive panel can therefore be clicked only after that panel is shown.
		Click click = Obj(name, parent).AddComponent<Click>();
		click.target = target;
		click.method = method;
		return click.gameObject;
	}

	/// <summary>
	/// Solid unless trigger is true, and the box is centred on the object.
	/// </summary>
	static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = false)
	{
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Tagged(string name, GameObject parent, float x, float y, string tag, float w, float h, bool trigger = false)
	{
		GameObject g = Obj(name, parent, x, y);
		g.tag = tag;
		Box(g, w, h, trigger);
		return g;
	}

	/// <summary>A block's solid floor; raised terrain that a quick fall drops through is tagged Terrain1 instead.</summary>
	static void Ground(GameObject block, float y, float x = 0, float width = 20.57f)
	{
		// Example: Ground(block, -2) makes a 20.57 by 2 box centred at (0, -2). It spans x -10.285
		// to 10.285 and y -3 to -1, so its top is at -1.
		Tagged("Ground", block, x, y, "Ground", width, 2).layer = LayerMask.NameToLayer("Ground");
	}

	/// <summary>What the inspector does: sets a field by name.</summary>
	static void Set(object target, string field, object value)
	{
		// Looks the field up on the runtime type, public or private, for fields this builder can
		// only name by a composed or listed string. A missing name makes GetField return null and
		// the call throws, and the value must fit the field's type.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static T Tween<T>(GameObject g, float duration = 0.5f) where T : UITweener
	{
		// Added disabled with a default duration of half a second, so nothing plays when the scene
		// loads until something enables it.
		T tween = g.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	static TweenPosition Panel(string name, GameObject parent)
	{
		// A hidden panel whose tween slides it from 800 units above down to its parent's origin.
		TweenPosition tween = Tween<TweenPosition>(Obj(name, parent, 0, 0, false));
		tween.from = new Vector3(0, 800, 0);
		tween.to = Vector3.zero;
		// Also placed at the tween's start, so the panel already sits off to the top when it is
		// first activated, before the tween moves it.
		tween.transform.localPosition = tween.from;
		return tween;
	}

	static UILabel PulseLabel(string name, GameObject parent)
	{
		// Gives the label one disabled alpha tween starting at 0 and one disabled scale tween
		// starting at double size. Calling later fetches each with GetComponent, which relies on
		// there being just one of each.
		UILabel label = Label(name, parent);
		Tween<TweenAlpha>(label.gameObject).from = 0;
		Tween<TweenScale>(label.gameObject).from = new Vector3(2, 2, 2);
		return label;
	}

	static GameObject Tile<T>(string name) where T : Component
	{
		GameObject tile = Obj(name);
		tile.AddComponent<T>();
		return tile;
	}

	/// <summary>The far (Back2) and middle (Back) layers with their tile parents, tile prefabs and a first tile each,
	/// and the background picture that only a sprint's slide back moves.</summary>
	static void Backgrounds<TFar, TMiddle>(MonoBehaviour gl, GameObject scene, string folder) where TFar : Component where TMiddle : Component
	{
		// Makes Back/MiddleBackGroundParent and Back2/BackGroundParent under the scene, then
		// stores them and a BackGround object into gl by field name, so gl's type needs every
		// field named here.
		GameObject middle = Obj("MiddleBackGroundParent", Obj("Back", scene)), far = Obj("BackGroundParent", Obj("Back2", scene));
		Set(gl, "MiddleBackGroundParent", middle);
		Set(gl, "BackGroundParent", far);
		Set(gl, "BackGround", Obj("BackGround", scene));
		for (int i = 1; i <= 10; i++)
		{
			// Ten far and ten middle tile prefabs, each loaded from the folder under the name
			// Register gave it, for example "Back/BackGround_3".
			Set(gl, "BackGround_" + i, Resources.Load(folder + "/BackGround_" + i));
			Set(gl, "MiddleBackGround_" + i, Resources.Load(folder + "/MiddleBackGround_" + i));
		}
		// One starting tile per layer. Both are made at the world origin and keep that position
		// when reparented, because their parents also sit at the origin.
		Tile<TFar>("BackGround_1").transform.parent = far.transform;
		Tile<TMiddle>("MiddleBackGround_1").transform.parent = middle.transform;
	}

	static GameObject Companion<T>(string name) where T : Component
	{
		// Each companion prefab is an Animator plus the control script given by T, named after the
		// character.
		GameObject g = Obj(name);
		g.AddComponent<Animator>();
		g.AddComponent<T>();
		return g;
	}

	static Camera Camera2d(GameObject parent)
	{
		// Tagged MainCamera so that Camera.main returns it; its shake script starts disabled.
		GameObject g = Obj("Camera2d", parent);
		g.tag = "MainCamera";
		g.transform.position = new Vector3(6.293037f, 0, -50);
		g.AddComponent<CameraShake>().enabled = false;
		return g.AddComponent<Camera>();
	}

	// ---------------------------------------------------------------- small scenes

	static void Prepare()
	{
		// Main loads this scene when no scene is named: a ParparePanel with its time and player
		// labels.
		ParparePanel panel = Obj("ParparePanel").AddComponent<ParparePanel>();
		panel.time = Label("time", panel.gameObject);
		panel.player = Label("player", panel.gameObject);
	}

	static void Loading()
	{
		LoadingTest loading = Obj("LoadingTest").AddComponent<LoadingTest>();
		loading.bar = Obj("bar", loading.gameObject).AddComponent<UITexture>();
		loading.bar.fillAmount = 0;
	}

	static void PowerSkill()
	{
		GameObject root = Obj("PowerSkill");
		root.tag = "ARBG";
		ScanCommon scan = root.AddComponent<ScanCommon>();
		Obj("ui_ar_note1", root);
		Obj("ui_ar_note2", root);
		scan._TimeLine = PulseLabel("TimeLine", root).gameObject;
		scan._sight = Obj("sight", root, 0, 0, false);
		scan._didaSound = root.AddComponent<AudioSource>();
		Button("CloseNote", root, scan, "CloseNote");
	}

	static void ScanDieAr()
	{
		GameObject root = Obj("ScanDieAr");
		root.tag = "ARBG";
		PowerCommon power = root.AddComponent<PowerCommon>();
		power.power1_1 = Obj("power1_1", root, 0, 0, false);
		power.power1_2 = Obj("power1_2", root, 0, 0, false);
		power.powertarget = Obj("powertarget", root, 0, 0, false);
		power.powercountdown = PulseLabel("powercountdown", root).gameObject;
		// Deactivated after PulseLabel, because PulseLabel creates its labels active; the power
		// images and the target were created hidden directly.
		power.powercountdown.SetActive(false);
		Button("SetPowerTimes", root, power, "SetPowerTimes");
		GameObject card = Obj("Power1", root);
		// The card this scene tracks. Its trackable name matches the object name, and its Power
		// script holds the scene's PowerCommon.
		card.AddComponent<ImageTargetBehaviour>().TrackableName = "Power1";
		card.AddComponent<Power>().powerCommon = power;
	}

	// ---------------------------------------------------------------- prefabs

	static GameObject ARCamera()
	{
		GameObject root = Obj("ARCamera");
		// The root is tagged ARRoot. The trackable cards under ARChild and the overlay under
		// ARUIRoot both start inactive.
		root.tag = "ARRoot";
		ARControl ar = root.AddComponent<ARControl>();
		ARUIScript ui = root.AddComponent<ARUIScript>();
		ar._ARChild = Obj("ARChild", root, 0, 0, false);
		ar._ARUIRoot = Obj("ARUIRoot", root, 0, 0, false);
		// Nineteen panel numbers, each formatted with two digits for both the object name and the
		// ARControl field it fills. For example, 0 becomes AnimationPanel_00 and
		// _AnimationPanel_00, so every number needs a matching field.
		foreach (int n in new[] { 0, 11, 12, 13, 21, 22, 23, 24, 31, 32, 33, 34, 35, 41, 42, 43, 44, 45, 61 })
		{
			GameObject panel = Obj("AnimationPanel_" + n.ToString("00"), ar._ARUIRoot, 0, 0, false);
			Obj("2D1_1", panel).AddComponent<UI2DSprite>();
			GameObject key = Obj("2D1_2", panel);
			key.AddComponent<UI2DSprite>();
			// Only the second sprite moves, with a one-second position tween.
			Tween<TweenPosition>(key, 1);
			Set(ar, "_AnimationPanel_" + n.ToString("00"), panel);
		}
		// The red and blue countdowns are built alike: a hidden panel holding a target object and
		// a pulse label.
		ar._RedCountDownPanel = Obj("RedCountDownPanel", ar._ARUIRoot, 0, 0, false);
		ar._RedTarget = Obj("RedTarget", ar._RedCountDownPanel);
		ar._RedCountDownLable = PulseLabel("RedCountDownLable", ar._RedCountDownPanel).gameObject;
		ar._BlueCountDownPanel = Obj("BlueCountDownPanel", ar._ARUIRoot, 0, 0, false);
		ar._BlueTarget = Obj("BlueTarget", ar._BlueCountDownPanel);
		ar._BlueCountDownLable = PulseLabel("BlueCountDownLable", ar._BlueCountDownPanel).gameObject;
		ar._CountDownSound = root.AddComponent<AudioSource>();
		// Both buttons call ARUIScript methods and sit on ARUIRoot, so they stay hidden until that
		// object is activated.
		Button("RedPlayTime", ar._ARUIRoot, ui, "RedPlayTime");
		Button("BluePlayTime", ar._ARUIRoot, ui, "BluePlayTime");
		List<string> keys = new List<string> { "key1", "key2", "key3", "key4", "endlineKey1", "endlineKey2", "endlineKey3", "endlineKey4", "endlineCombine" };
		List<string> screens = new List<string> { "endlineBg" };
		// endlineBg plus bg01 to bg12 gives 13 screen cards. With the 9 key cards before them and
		// Power1 after them, that makes 23 cards in all.
		for (int i = 1; i <= 12; i++) screens.Add("bg" + i.ToString("00"));
		foreach (string name in keys) Card<TargetKey>(name, ar._ARChild);
		foreach (string name in screens) Card<TargetScreen>(name, ar._ARChild);
		Card<DefaultTrackableEventHandler>("Power1", ar._ARChild);
		return root;
	}

	static void Card<T>(string name, GameObject parent) where T : Component
	{
		GameObject card = Obj(name, parent);
		// The trackable name equals the object name, so one string identifies the card both ways.
		card.AddComponent<ImageTargetBehaviour>().TrackableName = name;
		card.AddComponent<T>();
	}

	static GameObject PlayerEndPanel()
	{
		GameObject root = Obj("PlayerEndPanel");
		PlayerEndPanel panel = root.AddComponent<PlayerEndPanel>();
		panel.tips = new[] { "Move forward 1 step", "Move forward 2 steps", "Move forward 3 steps", "Move forward 4 steps",
			"Move forward 5 steps", "Move forward 6 steps", "Move back 1 step", "Move back 2 steps", "Move back 3 steps",
			"Move back 4 steps", "Stay where you are", "Stay where you are", "Next: the land level", "Next: the swim level" };
		panel.label = Label("label", root);
		panel.coins = Label("coins", root);
		panel.head = Obj("head", root).AddComponent<UISprite>();
		panel.title = Label("title", root);
		panel.moveLabel = Label("moveLabel", root);
		panel.eronCoinLabel = Label("eronCoinLabel", root);
		panel.currentCoin = Label("currentCoin", root);
		// The coin icon is the only part placed away from the panel's origin, at (-200, 180).
		panel.coinIcon = Obj("coinIcon", root, -200, 180).AddComponent<UISprite>();
		Button("NextPlayer", root, panel, "NextPlayer");
		return root;
	}

	static GameObject ContinuePanel(string name)
	{
		// Two prefab paths share this shape: a bare continueBtn object and a currentCoin label,
		// with no script of their own.
		GameObject root = Obj(name);
		Obj("continueBtn", root);
		Label("currentCoin", root);
		return root;
	}

	static GameObject TipsPanel()
	{
		GameObject root = Obj("TipsPanel");
		TipsPanel tips = root.AddComponent<TipsPanel>();
		tips.message = Label("message", root);
		tips.button = Obj("button", root);
		return root;
	}

	static GameObject ScorePanel()
	{
		GameObject root = Obj("ScorePanel");
		ScorePanel score = root.AddComponent<ScorePanel>();
		score.scoreLabel = Label("scoreLabel", root);
		score.titleLabel = Label("titleLabel", root);
		return root;
	}

	// ---------------------------------------------------------------- the level UI, shared by the land and water levels

	static UICalling Calling(string sceneName, string nextLevel, GameObject uiRoot)
	{
		// Builds the UICalling shared by the land and swim levels on its own root object, with its
		// labels, panels and buttons under uiRoot. Land and Water later look into uiRoot for
		// DieARLoad and PausePanel/TreeSkillARLoad by name, so those names must stay as written
		// here.
		UICalling uc = Obj("UICalling").AddComponent<UICalling>();
		uc.sceneName = sceneName;
		uc.nextLevel = nextLevel;
		uc.currentPlayer = Label("currentPlayer", uiRoot);
		uc._NameLabel = Label("NameLabel", uiRoot);
		uc._WinLabel = Label("WinLabel", uiRoot);
		uc._coinCount = Label("coinCount", uiRoot);
		uc._coinSound = uc.gameObject.AddComponent<AudioSource>();
		uc._countDownLable = PulseLabel("countDown", uiRoot);
		// The countdown tweens come from the label PulseLabel just built, which carries exactly
		// one of each.
		uc._countDownAlpha = uc._countDownLable.GetComponent<TweenAlpha>();
		uc._countDownScale = uc._countDownLable.GetComponent<TweenScale>();
		// Panel makes all four panels start hidden and 800 units up.
		uc._pausePanel = Panel("PausePanel", uiRoot);
		uc._DiePanel = Panel("DiePanel", uiRoot);
		uc._winPanel = Panel("WinPanel", uiRoot);
		uc._failPanel = Panel("FailPanel", uiRoot);
		uc.showWinBtn = Obj("ScanWinButton", uiRoot, 0, 0, false);
		uc._scanDead1 = Obj("scanDead1", uiRoot, 0, 0, false);
		uc._scanDead2 = Obj("scanDead2", uiRoot, 0, 0, false);
		// These fields hold the registered prefabs, not instances. The character paths match the
		// Companion prefabs from Register.
		uc._ARcamera = Resources.Load("ARCamera");
		uc.Character_Malin = Resources.Load("Character/Malin");
		uc.Character_Blue = Resources.Load("Character/Blue");
		uc.Character_Green = Resources.Load("Character/Green");
		uc.Character_Panada = Resources.Load("Character/Panada");
		// Continue, Restart and TreeSkillARLoad sit inside the hidden pause panel, so click can
		// reach them only after that panel is shown. Pause, NextLevel and DieARLoad sit directly
		// under uiRoot. Each button's name is also the UICalling method it calls.
		foreach (string method in new[] { "Continue", "Restart", "TreeSkillARLoad" }) Button(method, uc._pausePanel.gameObject, uc, method);
		foreach (string method in new[] { "Pause", "NextLevel", "DieARLoad" }) Button(method, uiRoot, uc, method);
		// Must follow the loop that makes DieARLoad. The button stays hidden until a script shows
		// it, and Land and Water hand this same object to the player's collider script.
		uiRoot.transform.Find("DieARLoad").gameObject.SetActive(false);
		uc._goldx2 = Obj("GoldX2Skill").AddComponent<GoldX2Skill>();
		uc._resurrection = Obj("Resurrectionskills").AddComponent<Resurrectionskills>();
		return uc;
	}

	static CommanGame Revival(GameObject scene, GameObject player)
	{
		// Creates the revival objects hidden inside the scene, each with its own Animator: Angle
		// and AngleLight at (2, 3) and whiteBall at (2, 2). It also takes the player's Animator,
		// which Player always adds.
		CommanGame cg = Obj("CommanGame").AddComponent<CommanGame>();
		cg.Angle = Obj("Angle", scene, 2, 3, false);
		cg.angleAnim = cg.Angle.AddComponent<Animator>();
		cg.whiteBall = Obj("whiteBall", scene, 2, 2, false);
		cg.whiteBallAnim = cg.whiteBall.AddComponent<Animator>();
		cg.AngleLight = Obj("AngleLight", scene, 2, 3, false);
		cg.player_anim = player.GetComponent<Animator>();
		cg.bgSound = cg.gameObject.AddComponent<AudioSource>();
		// These clips are created with only a name set, and so are the level clips in Land and
		// Tutorial.
		cg.bgSoundClip = new AudioClip { name = "bgSound" };
		cg.holiluyaClip = new AudioClip { name = "holiluya" };
		return cg;
	}

	static GameObject Player(GameObject scene, float x, float y, float z = -3)
	{
		// Places the player at the given x and y, then at depth z. The 0.8 by 1 collider is a
		// solid box, so its bottom edge is 0.5 below the player's origin.
		GameObject player = Front(Obj("Player", scene, x, y), z);
		player.tag = "Player";
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		Box(player, 0.8f, 1);
		return player;
	}

	/// <summary>Puts an object at z -3, the depth where PlayerManager keeps the player and where it picks things up;
	/// the swim level uses -5, where Level_02_PlayerStirck puts the swimmer.</summary>
	static GameObject Front(GameObject g, float z = -3)
	{
		g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, z);
		return g;
	}

	/// <summary>
	/// Halos start hidden at the player's origin and move with the player as its children.
	/// </summary>
	static GameObject Halo(string name, GameObject player) { return Obj(name, player, 0, 0, false); }

	/// <summary>The sprint's halo: a trigger round the player whose script clears what it touches.</summary>
	static GameObject DashHalo<T>(string name, GameObject player) where T : Component
	{
		GameObject halo = Halo(name, player);
		// A 1.5 by 1.5 trigger. It reaches 0.35 further to each side and 0.25 further up and down
		// than the player's 0.8 by 1 box.
		Box(halo, 1.5f, 1.5f, true);
		halo.AddComponent<T>();
		return halo;
	}

	// ---------------------------------------------------------------- land levels (Level_01, Level_03, Level_04)

	static void Land(string sceneName, string nextLevel)
	{
		// The UI root comes first because Calling fills it and later steps look into it by path.
		GameObject uiRoot = Obj("UI Root");
		UICalling uc = Calling(sceneName, nextLevel, uiRoot);
		GameObject scene = Obj("GameScene");
		GameObject gmObj = Obj("GM");
		gmObj.AddComponent<GM>();
		gmObj.AddComponent<GaMeSceneControl>();
		gmObj.AddComponent<PlayerManager>();
		gmObj.AddComponent<NewPlayerControl>();
		gmObj.AddComponent<Player>();
		// The start script gets a back_moveSpeed of 5, the same value the swim level and the
		// tutorial use.
		gmObj.AddComponent<GameStart>().back_moveSpeed = 5;
		gmObj.AddComponent<BackGroundInstancControl>();
		gmObj.AddComponent<MiddleBackGroundInstanceControl>();

		// Most list fields are set directly; the ones filled through Set below are assigned by
		// name.
		GameObjectList gl = Obj("GameObjectList").AddComponent<GameObjectList>();
		gl.ui_Root = uiRoot;
		gl.gameScene = scene.transform;
		Camera camera = Camera2d(scene);
		gl.camera2d = camera;
		uc.camera2d = camera.gameObject;

		// Level_01 starts the player at x 2.61, while Level_03 and Level_04 use 3.35.
		// CharacterParent below uses the same x, so companions start where the player does.
		float x = sceneName == "Level_01" ? 2.61f : 3.35f;
		GameObject player = Player(scene, x, -0.5f);
		gl.player = player.transform;
		gl.player_anim = player.GetComponent<Animator>();
		// Three ground check points at x -0.3, 0 and 0.3, each 0.6 below the player's origin,
		// which puts them 0.1 below the bottom of its 1-high collider.
		gl.groundCheck = Obj("groundCheck", player, -0.3f, -0.6f).transform;
		gl.groundCheck2 = Obj("groundCheck2", player, 0, -0.6f).transform;
		gl.groundCheck3 = Obj("groundCheck3", player, 0.3f, -0.6f).transform;
		// Only the sprint halo gets a trigger and a script; the super sprint and invincible halos
		// are plain hidden objects.
		gl.sprint_Halo = DashHalo<PowerdashStrickControl>("sprint_Halo", player);
		gl.Super_sprint_Halo = Halo("Super_sprint_Halo", player);
		gl.Invincible_Halo = Halo("Invincible_Halo", player);
		// The collider script gets the same three halo objects as the list, so showing or hiding
		// one through either reference affects both.
		ColliderControl collider = player.AddComponent<ColliderControl>();
		collider.chongci = gl.sprint_Halo;
		collider.wudi = gl.Invincible_Halo;
		collider.dachongci = gl.Super_sprint_Halo;
		collider._DiePowerButton = uiRoot.transform.Find("DieARLoad").gameObject;

		// Five AudioSources on the GM object and seven clips that carry only a name, all stored
		// into the list by field name.
		foreach (string name in new[] { "destoryAudio", "player_source", "stone_source", "bgSound", "sousou_source" })
			Set(gl, name, gmObj.AddComponent<AudioSource>());
		foreach (string name in new[] { "jump_up_clip", "jump_fall_clip", "holiluyaClip", "bgSoundClip", "strick_audio", "Destroy_stone_audio", "sprint_audio" })
			Set(gl, name, new AudioClip { name = name });

		// The revival objects are copied into the list, so the list and CommanGame refer to the
		// same hidden objects.
		CommanGame cg = Revival(scene, player);
		gl.Angle = cg.Angle;
		gl.angleAnim = cg.angleAnim;
		gl.whiteBall = cg.whiteBall;
		gl.whiteBallAnim = cg.whiteBallAnim;
		gl.AngleLight = cg.AngleLight;

		GameObject groundMain = Obj("GroundMain", scene);
		gl.MapParent = Obj("MapParent", groundMain);
		// The wave is a 2 by 12 trigger tagged Obstacle at x -14, behind the player, with its own
		// disabled shake script.
		GameObject wave = Tagged("Level1_wave", groundMain, -14, 0, "Obstacle", 2, 12, true);
		wave.AddComponent<Level_1_wave_control>();
		wave.AddComponent<CameraShake>().enabled = false;
		gl.Level1_wave = wave;
		Backgrounds<Back2GroundInstance, BackGroundInstance>(gl, scene, "Back");
		// The list and UICalling share one CharacterParent object.
		gl.CharacterParent = uc.CharacterParent = Obj("CharacterParent", scene, x, -0.5f);
		gl.Character_Malin = uc.Character_Malin;
		gl.Character_Blue = uc.Character_Blue;
		gl.Character_Green = uc.Character_Green;
		gl.Character_Panada = uc.Character_Panada;
		// All 18 land blocks, 0 to 17, loaded from the prefabs that Register made with LandBlock.
		for (int i = 0; i <= 17; i++) Set(gl, "Map_block_" + i, Resources.Load("Land/Map_block_" + i));

		InstenceControl ic = Obj("InstenceControl").AddComponent<InstenceControl>();
		ic.arrey = ic.gameObject.AddComponent<InstanceArrey>();
		ic.x1 = 0;
		gl.ic = ic;

		uc._invincible = Obj("InvincibleSkill").AddComponent<InvincibleSkill>();
		uc._sprintPower = Obj("SprintSkill").AddComponent<SprintSkill>();
		UILevel1Common ui = Obj("UILevel1Common", uiRoot).AddComponent<UILevel1Common>();
		ui.bar = Obj("bar", ui.gameObject).AddComponent<UISprite>();
		ui.bar.fillAmount = 0;
		// The scan button is the TreeSkillARLoad button inside the pause panel, found by the path
		// Calling built.
		ui.scanBtn = uiRoot.transform.Find("PausePanel/TreeSkillARLoad").gameObject;
	}

	/// <summary>Ground with coins; block 4 has a gap over the water, and some blocks add a rock encounter, an obstacle, a scenery item or the finish flag.</summary>
	static GameObject LandBlock(int n)
	{
		GameObject block = Obj("Map_block_" + n);
		block.AddComponent<GroundInstance>();
		// Block 4's two grounds are each 8.77 wide and centred at x -5.9 and 5.9. They span
		// -10.285 to -1.515 and 1.515 to 10.285, so their outer edges match a full 20.57 ground
		// and they leave a 3.03 gap in the middle.
		if (n == 4)
		{
			Ground(block, -2, -5.9f, 8.77f);
			Ground(block, -2, 5.9f, 8.77f);
		}
		else Ground(block, -2);
		// Three coins at x 6, 7 and 8 and y -0.5, put at depth -3 by Front.
		for (int i = 0; i < 3; i++) Front(Obj("Coin", block, 6 + i, -0.5f)).AddComponent<CoinControl>();
		// Blocks 0, 1, 2, 14, 15 and 16 add nothing beyond ground and coins, and block 4 adds only
		// its gap.
		switch (n)
		{
			case 3:
				GameObject rock = Tagged("Rock", block, 0, -0.5f, "Obstacle1", 1, 1);
				rock.AddComponent<Animator>();
				rock.AddComponent<MeetPlayer>();
				break;
			case 5:
				Tagged("Stone", Obj("StoneGroup", block, 0, -0.5f), 0, 0, "Obstacle1", 1, 1);
				break;
			case 6:
				// The rolling log has its own three ground checks, laid out like the player's at x
				// -0.3, 0 and 0.3 and 0.6 below. It also has a solid Wood collider tagged
				// Obstacle1.
				GameObject log = Obj("RollingWood", block, 0, -0.5f);
				log.AddComponent<Rigidbody2D>();
				RollingWoodControl wood = log.AddComponent<RollingWoodControl>();
				wood.woodCheck1 = Obj("woodCheck1", log, -0.3f, -0.6f);
				wood.woodCheck2 = Obj("woodCheck2", log, 0, -0.6f);
				wood.woodCheck3 = Obj("woodCheck3", log, 0.3f, -0.6f);
				Tagged("Wood", log, 0, 0, "Obstacle1", 1, 1);
				break;
			case 7:
				// The falling path is raised Terrain1 on the Ground layer. Its collider starts
				// disabled and its rigidbody is kinematic, so while these settings hold it neither
				// blocks the player nor falls under gravity.
				GameObject path = Tagged("FallingPath", block, 0, -1, "Terrain1", 3, 0.5f);
				path.layer = LayerMask.NameToLayer("Ground");
				path.GetComponent<BoxCollider2D>().enabled = false;
				path.AddComponent<Rigidbody2D>().isKinematic = true;
				path.AddComponent<FallingPathControl>();
				break;
			case 8:
				GameObject mushroom = Obj("MushRoom", block, 0, -2.5f);
				// The mushroom sits at y -2.5 with its collider raised by 1. The box therefore
				// spans y -2 to -1, with its top flush with the ground's top at -1.
				Box(mushroom, 1, 1).offset = new Vector2(0, 1);
				mushroom.AddComponent<MushRoomStickControl>().mushRoomanim = mushroom.AddComponent<Animator>();
				break;
			case 9:
				GameObject stairs = Tagged("Stairs", block, 0, -1, "Terrain1", 3, 0.5f);
				stairs.layer = LayerMask.NameToLayer("Ground");
				stairs.AddComponent<Level_3_stairs>().MaxNum = 1;
				break;
			case 10:
				// The Paodan trigger is half a unit square at y 1, above the coins' line at -0.5.
				Tagged("Paodan", block, 0, 1, "Obstacle1", 0.5f, 0.5f, true).AddComponent<Level_3_Paodan>();
				break;
			case 11:
				GameObject hood = Tagged("CircleHood", block, 0, -0.5f, "Obstacle1", 1, 1);
				hood.AddComponent<Rigidbody2D>();
				hood.AddComponent<CircleHoodControl>();
				break;
			case 12:
				Obj("Tree", block, 0, 1).AddComponent<GameItemControl>();
				break;
			case 13:
				GameObject rope = Obj("Rope", block, 0, 3);
				Box(rope, 1, 1, true);
				// The rope trigger hangs at y 3, with ropePoint_01 three units below it at the
				// block's y 0.
				rope.AddComponent<RopeControl>().ropePoint_01 = Obj("ropePoint_01", rope, 0, -3);
				break;
			case 17:
				// The finish is a solid 1 by 3 box tagged Win at x 5.
				Tagged("Win", block, 5, 0, "Win", 1, 3);
				break;
		}
		return block;
	}

	// ---------------------------------------------------------------- the swim level (Level_02)

	static void Water()
	{
		GameObject uiRoot = Obj("UI Root");
		// The same UICalling as the land levels, leading on to Level_03.
		UICalling uc = Calling("Level_02", "Level_03", uiRoot);
		GameObject scene = Obj("GameScene");
		GameObject gmObj = Obj("GM");
		gmObj.AddComponent<GM>();
		gmObj.AddComponent<GaMeSceneControl>();
		gmObj.AddComponent<Level_02_PlayerControl>();
		gmObj.AddComponent<Level_02_PlayerManager>();
		gmObj.AddComponent<Level_2_gameControl>();
		gmObj.AddComponent<Level_02_GameStart>().back_moveSpeed = 5;

		Level_02_GameObjectList gl = Obj("Level_02_GameObjectList").AddComponent<Level_02_GameObjectList>();
		gl.ui_Root = uiRoot;
		gl.GameSceneObject = scene;
		Camera camera = Camera2d(scene);
		gl.camera2d = camera;
		uc.camera2d = camera.gameObject;
		gl.destorySource = gmObj.AddComponent<AudioSource>();

		// The swimmer starts at x 3.76 and y 0, at depth -5 instead of -3. CharacterParent uses
		// the same x and y.
		GameObject player = Player(scene, 3.76f, 0, -5);
		gl.Player = player;
		gl.player = player.transform;
		gl.PlayerAnim = player.GetComponent<Animator>();
		// Only the super sprint halo has a trigger and a script here; the invincible halo and the
		// two Bitting_Fish halos are plain hidden objects.
		gl.Super_sprint_Halo = DashHalo<Level_2_PowerdashStrickControl>("Super_sprint_Halo", player);
		gl.Invincible_Halo = Halo("Invincible_Halo", player);
		gl.Bitting_Fish = Halo("Bitting_Fish", player);
		gl.Bitting_Fish_2 = Halo("Bitting_Fish_2", player);
		Level_02_PlayerStirck stirck = player.AddComponent<Level_02_PlayerStirck>();
		stirck.chongci = gl.Super_sprint_Halo;
		stirck.wudi = gl.Invincible_Halo;
		stirck._StartPower = uiRoot.transform.Find("DieARLoad").gameObject;
		Revival(scene, player);
		uc.CharacterParent = Obj("CharacterParent", scene, 3.76f, 0);

		// Three background layers with their own scripts, at y 0, -0.91 and 4.29. Unlike the land
		// levels, no tile prefabs are loaded for them.
		gl.BackGroundBack = Obj("BackGroundBack", scene, 0, 0);
		gl.BackGroundBack.AddComponent<Level_02_Back>();
		gl.BackGroundMiddle = Obj("BackGroundMiddle", scene, 0, -0.91f);
		gl.BackGroundMiddle.AddComponent<Level_02_Middle>();
		gl.BackGroundTop = Obj("BackGroundTop", scene, 0, 4.29f);
		gl.BackGroundTop.AddComponent<Level_02_Top>();
		gl.groundMain = Obj("GroundMain", scene);
		// The SBFish starts at x -25 under GroundMain as a solid 1 by 1 box tagged SBFish.
		gl.sbfish = Tagged("SBFish", gl.groundMain, -25, 0, "SBFish", 1, 1);
		gl.sbfish.AddComponent<Animator>();
		gl.sbfish.AddComponent<SBFishControl>();
		// Swim blocks 1 to 17 are loaded by field name from the WaterBlock prefabs.
		for (int i = 1; i <= 17; i++) Set(gl, "Level2_Map_block_" + i, Resources.Load("Water/Level2_Map_block_" + i));

		Level_02_InstanceControl ic = Obj("Level_02_InstanceControl").AddComponent<Level_02_InstanceControl>();
		ic.array = ic.gameObject.AddComponent<Level_02_FloorArray>();
		gl.ic = ic;

		uc._L2InvincibleSkill = Obj("Level_2_InvincibleSkill").AddComponent<Level_2_InvincibleSkill>();
		uc._L2sprint = Obj("Level_2_SprintSkill").AddComponent<Level_2_SprintSkill>();
		UILevel2Common ui = Obj("UILevel2Common", uiRoot).AddComponent<UILevel2Common>();
		ui.flyBar = Obj("flyBar", ui.gameObject).AddComponent<UISprite>();
		ui.flyBar.fillAmount = 0;
		ui.scanBtn = uiRoot.transform.Find("PausePanel/TreeSkillARLoad").gameObject;
	}

	/// <summary>Sea floor with coins; some blocks add a fish, a wave, a rock encounter, an obstacle, an item or the flag.
	/// The floor lies ahead of the block's origin, so that the floors of the blocks Level_02_Ground lays meet under the swimmer,
	/// and reaches two blocks further, so that a dead swimmer's body, which slides on while the world stands still, stays on it.</summary>
	static GameObject WaterBlock(int n)
	{
		GameObject block = Obj("Level2_Map_block_" + n);
		block.AddComponent<Level_02_Ground>();
		// The floor is 61.71 wide and centred at x 35.57 and y -5. It spans x 4.715 to 66.425,
		// with its top at y -4.
		Ground(block, -5, 35.57f, 61.71f);
		// Three coins at x 8, 9 and 10 and y 0, at the swimmer's depth of -5.
		for (int i = 0; i < 3; i++) Front(Obj("Coin", block, 8 + i, 0), -5).AddComponent<CoinControl>();
		// Blocks 0, 1 and 8 to 16 hold only floor and coins.
		switch (n)
		{
			case 2:
				GameObject piranha = Tagged("Piranha", block, 0, 0, "Obstacle1", 1, 1, true);
				piranha.AddComponent<Piranha_Fish_Control>().fish_anim = piranha.AddComponent<Animator>();
				break;
			case 3:
				GameObject taipan = Tagged("Taipan", block, 6, -2, "Obstacle2", 1, 1, true);
				// Zero gravity keeps the taipan's rigidbody from pulling it down.
				taipan.AddComponent<Rigidbody2D>().gravityScale = 0;
				taipan.AddComponent<Taipan_Fish_Control>().Taipan_Fish_Anim = taipan.AddComponent<Animator>();
				break;
			case 4:
				Box(Obj("Wave", block, 6, 2), 2, 8, true).gameObject.AddComponent<Waves_Control>();
				break;
			case 5:
				GameObject rock = Tagged("Rock", block, 0, -3, "Obstacle1", 1, 1);
				rock.AddComponent<Animator>();
				rock.AddComponent<Level_02_MeetPlayer>();
				break;
			case 6:
				Tagged("Coral", block, 6, -3, "Obstacle", 1, 2);
				break;
			case 7:
				Obj("Weed", block, 0, -3).AddComponent<Level_02_ItemControl>();
				break;
			case 17:
				// The swim finish is 8 tall, against the land finish's 3.
				Tagged("Win", block, 5, 0, "Win", 1, 8);
				break;
		}
		return block;
	}

	// ---------------------------------------------------------------- the tutorial

	static void Tutorial()
	{
		GameObject uiRoot = Obj("UI Root");
		GameObject scene = Obj("GameScene");
		// The tutorial's own UICalling has only a coin label, a coin sound and a win panel, and
		// its nextLevel is Level_01. Its Restart and NextLevel buttons sit inside the hidden win
		// panel.
		Tutorial_UICalling uc = Obj("Tutorial_UICalling").AddComponent<Tutorial_UICalling>();
		uc.sceneName = "Tutorial";
		uc.nextLevel = "Level_01";
		uc._coinCount = Label("coinCount", uiRoot);
		uc._coinSound = uc.gameObject.AddComponent<AudioSource>();
		uc._winPanel = Panel("WinPanel", uiRoot);
		Button("Restart", uc._winPanel.gameObject, uc, "Restart");
		Button("NextLevel", uc._winPanel.gameObject, uc, "NextLevel");
		GameObject gmObj = Obj("Tutorial");
		gmObj.AddComponent<Tutorial_GameStart>().back_moveSpeed = 5;
		gmObj.AddComponent<Tutorial_NewPlayerControl>();
		gmObj.AddComponent<Tutorial_PlayerManager>();
		gmObj.AddComponent<Tutorial_Player>();
		gmObj.AddComponent<Tutorial_GaMeSceneControl>();
		gmObj.AddComponent<Tutorial_InstenceC>();
		gmObj.AddComponent<Tutorial_BackIn>();
		gmObj.AddComponent<Tutorial_MiddleBackIn>();

		Tutorial_GameObjectList gl = Obj("Tutorial_GameObjectList").AddComponent<Tutorial_GameObjectList>();
		gl.ui_Root = uiRoot;
		gl.camera2d = Camera2d(scene);
		// The tutorial player starts where Level_01's player does, at x 2.61 and y -0.5.
		GameObject player = Player(scene, 2.61f, -0.5f);
		uc.player = player;
		gl.player = player.transform;
		gl.player_anim = player.GetComponent<Animator>();
		gl.groundCheck = Obj("groundCheck", player, -0.3f, -0.6f).transform;
		gl.groundCheck2 = Obj("groundCheck2", player, 0, -0.6f).transform;
		gl.groundCheck3 = Obj("groundCheck3", player, 0.3f, -0.6f).transform;
		// Only a sprint halo exists here; there are no super sprint or invincible halos.
		gl.sprint_Halo = DashHalo<Tutorial_PowerdashStrickControl>("sprint_Halo", player);
		player.AddComponent<Tutorial_ColliderControl>();
		gl.player_source = gmObj.AddComponent<AudioSource>();
		gl.stone_source = gmObj.AddComponent<AudioSource>();
		gl.jump_up_clip = new AudioClip { name = "jump_up" };
		gl.jump_fall_clip = new AudioClip { name = "jump_fall" };
		gl.Destroy_stone_audio = new AudioClip { name = "Destroy_stone" };

		GameObject groundMain = Obj("GroundMain", scene);
		gl.MapParent = Obj("MapParent", groundMain);
		Backgrounds<Tutorial_Back2GroundInstance, Tutorial_BackGroundInstance>(gl, scene, "Tutorial");
		for (int i = 1; i <= 10; i++) Set(gl, "Map_block_" + i, Resources.Load("Tutorial/Map_block_" + i));
		// Block 1 is placed at the world origin under MapParent. Its ground, spanning x -3 to
		// 17.57, is therefore already under the player at x 2.61 when the scene starts.
		GameObject first = (GameObject)Object.Instantiate(Resources.Load("Tutorial/Map_block_1"), Vector3.zero, Quaternion.identity);
		first.transform.parent = gl.MapParent.transform;

		TutorialCube cube = Obj("TutorialCube", uiRoot).AddComponent<TutorialCube>();
		// Five lesson panels, a bar panel with an empty bar, and a right mark, all hidden at
		// first.
		cube.panels = new GameObject[5];
		for (int i = 0; i < 5; i++) cube.panels[i] = Obj("TutorialPanel" + i, cube.gameObject, 0, 0, false);
		cube.barPanel = Obj("BarPanel", cube.gameObject, 0, 0, false);
		cube.bar = Obj("bar", cube.barPanel).AddComponent<UISprite>();
		cube.bar.fillAmount = 0;
		cube.rightMark = Obj("RightMark", cube.gameObject, 0, 0, false);
	}

	/// <summary>One lesson a block, picked by the tutorial's Ins value. Tutorial_GroundIn lays the next block only
	/// once this one is at x -7, so its ground reaches 17.57 ahead of its origin, past where a sprint carries the player.</summary>
	static GameObject TutorialBlock(int n)
	{
		GameObject block = Obj("Map_block_" + n);
		block.AddComponent<Tutorial_GroundIn>();
		// Ground centred at x 7.285 with the default 20.57 width spans x -3 to 17.57, with its top
		// at y -1.
		Ground(block, -2, 7.285f);
		// A 1 by 6 trigger zone at x 4 carries the block's lesson script. Block 9 gets a Win box
		// at x 8 instead, and blocks without a case keep a bare zone.
		GameObject zone = Obj("Zone", block, 4, 0);
		Box(zone, 1, 6, true);
		switch (n)
		{
			case 1: zone.AddComponent<JumpStatControl>(); break;
			case 2: zone.AddComponent<JumpStatControl02>(); break;
			case 3: zone.AddComponent<QucklyFallControl>(); break;
			case 4: zone.AddComponent<AddPowerControl>(); break;
			case 5: zone.AddComponent<SprintUnlockControl>(); break;
			case 6: zone.AddComponent<AddPowerControl_02>(); break;
			case 7: zone.AddComponent<Sprint2UnlockControl>(); break;
			case 8: zone.AddComponent<WinstatControl>(); break;
			case 9: Tagged("Win", block, 8, 0, "Win", 1, 3); break;
			case 10: zone.AddComponent<EmptyStatControl>(); break;
		}
		// Blocks 4 and 6 get 14 coins and the others get 2, spaced half a unit apart from x 7. So
		// 14 coins run from 7 to 13.5, and 2 coins sit at 7 and 7.5.
		int coins = n == 4 || n == 6 ? 14 : 2;
		for (int i = 0; i < coins; i++) Front(Obj("Coin", block, 7 + i * 0.5f, -0.5f)).AddComponent<Tutorial_CoinControl>();
		if (n == 2)
			for (int i = 0; i < 2; i++) Tagged("Step" + i, block, 9 + i * 4, i, "Terrain1", 2, 1).layer = LayerMask.NameToLayer("Ground");
		return block;
	}
}
