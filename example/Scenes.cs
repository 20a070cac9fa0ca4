// Plays the engine's part: builds the objects that each scene would hold when the code loads it,
// joined as the scene joins them (fields set, buttons bound).
using System;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// Build chooses the objects by scene name and tries QuizScenes first. The static fields keep the
/// last built tap-game scenes for Program to read.
/// </summary>
static class Scenes
{
	/// <summary>The parts of the scenes built last.</summary>
	public static levelBtnUnlocker levelSelection;
	public static Round round;
	public static highScoreShowOnScene menu;
	/// <summary>Set while the quiz plays: its playScene is the quiz level.</summary>
	public static bool quiz;

	public static void Build(string level)
	{
		if (QuizScenes.Build(level)) return;
		switch (level)
		{
			case "levelSelectionScene": BuildLevelSelection(); break;
			// Both play scenes build the same Round. playScene reaches this point only while quiz
			// is false, because QuizScenes claims it otherwise.
			case "playScene": case "playSceneForCristmas": round = new Round(); break;
			case "MenuScene": menu = Add<highScoreShowOnScene>("highScore"); menu.scoreText = Label("bestScoreText"); break;
		}
	}

	static void BuildLevelSelection()
	{
		Camera(Add<panelManager>("panelManager"));
		levelSelection = Add<levelBtnUnlocker>("levelBtnUnlocker");
		// The six level buttons form two rows of three, at x 100, 300 and 500, with y 300 and y
		// 100. The ad remover button sits at (700, 100).
		levelSelection.levBtn1 = Btn("level1", 100, 300); levelSelection.levBtn2 = Btn("level2", 300, 300);
		levelSelection.levBtn3 = Btn("level3", 500, 300); levelSelection.levBtn4 = Btn("level4", 100, 100);
		levelSelection.levBtn5 = Btn("level5", 300, 100); levelSelection.levBtn6 = Btn("level6", 500, 100);
		levelSelection.adRemoverPurchasebtn = Btn("adRemover", 700, 100);
		// Only levBtn1 gets a listener here; it is the button Program clicks.
		levelSelection.levBtn1.onClick.AddListener(levelSelection.loadLevelOne);
	}

	public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// A null parent leaves the label at the top level. Names may repeat: several labels are called
	/// score.
	/// </summary>
	public static Text Label(string name, Component parent = null)
	{
		Text t = Add<Text>(name);
		if (parent) t.transform.parent = parent.transform;
		return t;
	}

	/// <summary>
	/// The button's object gets an Image before the Button itself, and it is placed at (x, y, 0)
	/// before any parenting.
	/// </summary>
	public static Button Btn(string name, float x, float y, Component parent = null)
	{
		Button b = new GameObject(name, typeof(Image)).AddComponent<Button>();
		b.transform.position = new Vector3(x, y, 0);
		if (parent) b.transform.parent = parent.transform;
		return b;
	}

	/// <summary>A panel placed off screen: panelManager shows it by moving it xPosToMov right, to x 440.</summary>
	public static CanvasRenderer Panel(string name)
	{
		CanvasRenderer panel = new GameObject(name, typeof(RectTransform)).AddComponent<CanvasRenderer>();
		// Take the new x, 440 - xPosToMov. OnScreen gives 440 - (440 - xPosToMov) = xPosToMov, so
		// a fresh panel counts as off screen only when xPosToMov is at least 380.
		panel.transform.position = new Vector3(440 - panelManager.xPosToMov, 240, 0);
		return panel;
	}

	public static scripts2BindWithCamera Camera(panelManager panels)
	{
		// The MainCamera tag is what Camera.main searches for. The camera sits at z -10, so rays
		// cast from it start in front of objects at z 0.
		GameObject cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		scripts2BindWithCamera binder = cam.AddComponent<scripts2BindWithCamera>();
		binder.panMang = panels;
		binder.clickSound = new AudioClip { name = "click" };
		return binder;
	}

	/// <summary>On screen, by panelManager's own rule: within 380 of x 440.</summary>
	public static bool OnScreen(Component panel) => 440 - panel.transform.position.x < 380;
}

/// <summary>The prefabs that the round's spawners and tap handler instantiate.</summary>
static class Prefabs
{
	/// <summary>
	/// The static constructor fills these once, on the first use of Prefabs (the Round
	/// constructor). Every round therefore shares the same prefabs.
	/// </summary>
	public static readonly Player monkey;
	public static readonly banana banana;
	public static readonly cuteMonkey cuteMonkey;
	public static readonly ballon ballon;
	public static readonly GameObject scoreEffect;
	public static readonly GameObject[] extras;

	static Prefabs()
	{
		// RoundPhysics needs each of these parts: the Animator for AnimState, the Rigidbody for
		// flight, and the BoxCollider for Touching.
		monkey = Make<Player>("monkey", "monkeyAngrey", typeof(Animator), typeof(Rigidbody), typeof(BoxCollider));
		monkey.bananaCaughtAudioArray = new[] { new AudioClip(), new AudioClip() };
		monkey.monkeyJumpSound = new AudioClip();
		monkey.jetPackPrefab = Host.Prefab(new GameObject("jetPack"));
		banana = Make<banana>("banana", "banana", typeof(BoxCollider));
		// Assume the monkey's box keeps its default size of 1. Touching then finds a banana when
		// the centres are within (1 + 1.5) / 2 = 1.25 in x and (1 + 1) / 2 = 1 in y.
		banana.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1);
		cuteMonkey = Make<cuteMonkey>("cuteMonkey", "cuteMonkey", typeof(Animator), typeof(Rigidbody), typeof(BoxCollider));
		ballon = Make<ballon>("ballon", "ballon", typeof(Animator), typeof(BoxCollider));
		scoreEffect = Make<scoreTextEffect>("scoreTextEffect", "Untagged").gameObject;
		scoreEffect.GetComponent<scoreTextEffect>().txtPreFab = Make<Text>("scoreLabel", "Untagged").gameObject;
		// The order of the tags matches Round's use of extras[0] to extras[4]. Each item is tagged
		// with its own name, and each uses the banana prefab for both banana fields.
		string[] tags = { "heavyBall", "scoreCoin200", "ballCoin10", "extraBananaLife", "shooterIcon" };
		extras = Array.ConvertAll(tags, tag =>
		{
			extraItems item = Make<extraItems>(tag, tag, typeof(Rigidbody), typeof(BoxCollider));
			item.bananaPrefab = item.bananaCristmasPrefab = banana;
			return item.gameObject;
		});
	}

	/// <summary>
	/// The parts are added with the object, and the script after them. The object is then handed to
	/// Host.Prefab.
	/// </summary>
	static T Make<T>(string name, string tag, params Type[] parts) where T : Component
	{
		GameObject g = new GameObject(name, parts) { tag = tag };
		T script = g.AddComponent<T>();
		Host.Prefab(g);
		return script;
	}
}

/// <summary>playScene: the objects of a round, with its panels and buttons.</summary>
class Round
{
	/// <summary>
	/// The field initializer makes panelManager before the constructor body, which binds it to the
	/// camera and fills its panels.
	/// </summary>
	public readonly panelManager panels = Scenes.Add<panelManager>("panelManager");
	public readonly Scoremanager score;
	/// <summary>
	/// RoundPhysics passes this object to Host.Collide when a monkey lands.
	/// </summary>
	public readonly GameObject land = new GameObject("land", typeof(SpriteRenderer), typeof(BoxCollider)) { tag = "land" };
	public readonly Button resumeBtn, menuBtn, againBtn, quitBtn, backBtn, soundBtn;
	public readonly Text startUpHint;

	public Round()
	{
		Scenes.Camera(panels);
		// The pause button is shifted left by xPosToMov, the same shift the panels get.
		panels.pauseBtn = Scenes.Btn("pauseBtn", 831 - panelManager.xPosToMov, 440);
		panels.pausePanel = Scenes.Panel("pausePanel");
		panels.quitePanel = Scenes.Panel("quitPanel");
		panels.gameOverPanel = Scenes.Panel("gameOverPanel");
		panels.loserPanel = Scenes.Panel("loserPanel");
		panels.currentScoreOnGameOverMenu = Scenes.Label("currentScore", panels.gameOverPanel);
		panels.highestScore = Scenes.Label("highestScore", panels.gameOverPanel);
		Scenes.Add<levelBtnUnlocker>("levelBtnUnlocker");

		// One object holds both ad components, and Scoremanager gets it as adManager.
		GameObject adManager = new GameObject("adManager");
		adManager.AddComponent<GoogleMobileAdsDemoScript>();
		adManager.AddComponent<ChartboostExample>();

		playScript play = Scenes.Add<playScript>("playScript");
		play.backGround = Scenes.Add<SpriteRenderer>("background");
		// The land's box is 30 wide and 1 high, centred at y -3.27, so its top is at -2.77. A
		// monkey stopped at RoundPhysics' ground, y -2.2666, with a box 1 high, has its bottom at
		// -2.7666, about level with that top.
		land.transform.position = new Vector3(0, -3.27f, 0);
		land.GetComponent<BoxCollider>().size = new Vector3(30, 1, 1);
		play.land = land;
		play.snowParticleSys = new GameObject("snow", typeof(Renderer)).AddComponent<ParticleSystem>();
		play.panMang = panels;

		score = Scenes.Add<Scoremanager>("scoreManager");
		score.adManager = adManager;
		score.panMang = panels;
		score.scoreTxt = Scenes.Label("scoreTxt");
		score.bananaCount = Scenes.Label("bananaCount");
		score.ballCountTxt = Scenes.Label("ballCount");
		score.monkeyKillCountTxt = Scenes.Label("monkeyKillCount");
		score.scoreTxtOnGameOverPanel = Scenes.Label("score", panels.gameOverPanel);
		// This label sits under gameOverPanel, yet Program also prints it for the loser panel.
		score.highestScoreTxtOnGameOverPanel = Scenes.Label("best", panels.gameOverPanel);
		score.levelUnlockNotifierTxt = Scenes.Label("unlockNotifier", panels.gameOverPanel);
		score.loadnextlevelBtn = Scenes.Btn("nextBtn", 640, 100, panels.gameOverPanel);
		score.scoreTxt4losers = Scenes.Label("score", panels.loserPanel);
		score.levelUnlockNotifierTxt4losers = Scenes.Label("unlockNotifier", panels.loserPanel);
		score.gameStartUpNotifier = new GameObject("startUpNotifier", typeof(RectTransform)).AddComponent<CanvasRenderer>();
		// At (440, 240) the start-up notifier counts as on screen under OnScreen's rule. Its hint
		// label is the text Program prints.
		score.gameStartUpNotifier.transform.position = new Vector3(440, 240, 0);
		startUpHint = Scenes.Label("hint", score.gameStartUpNotifier);

		monkeySpawner monkeys = Scenes.Add<monkeySpawner>("monkeySpawner");
		// The plain and Christmas prefab fields point to the same objects, so either scene variant
		// spawns the same things.
		monkeys.playerPrefab = monkeys.playerCristmasPrefab = Prefabs.monkey;
		bananaSpawner bananas = Scenes.Add<bananaSpawner>("bananaSpawner");
		bananas.bananaPrefab = bananas.bananaCristmasPrefab = Prefabs.banana;
		cuteMonkeySpawner cutes = Scenes.Add<cuteMonkeySpawner>("cuteMonkeySpawner");
		cutes.playerPrefab = cutes.playerCristmasPrefab = Prefabs.cuteMonkey;
		cutes.maxMonkeyCount = 2;
		ballonSpawner ballons = Scenes.Add<ballonSpawner>("ballonSpawner");
		ballons.ballonPrefab = Prefabs.ballon;
		ballons.maxBallonCount = 2;
		extraSpawner extras = Scenes.Add<extraSpawner>("extraSpawner");
		extras.heavyBall = Prefabs.extras[0]; extras.scoreCoin200 = Prefabs.extras[1]; extras.ballCoin10 = Prefabs.extras[2];
		extras.extraBananaLife = Prefabs.extras[3]; extras.shooterIcon = Prefabs.extras[4];

		new GameObject("canvas") { tag = "canvasMain" }.transform.position = new Vector3(960, 540, 0);
		// LerpOnSpacebarScript's Start records y 1400 as offScreenPosition, and the notifier then
		// slides between there and y 900.
		LerpOnSpacebarScript notifier = Scenes.Add<Text>("bonusNotifier").gameObject.AddComponent<LerpOnSpacebarScript>();
		notifier.transform.position = new Vector3(960, 1400, 0);
		notifier.onScreenPosition = new Vector3(960, 900, 0);
		TouchHandeler touch = Scenes.Add<TouchHandeler>("touchHandler");
		touch.scoreTextEffectPrefab = Prefabs.scoreEffect;
		touch.bananaPrefab = touch.bananaCristmasPrefab = Prefabs.banana;
		touch.punchAudioArray = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		touch.bonusnotifier = notifier.gameObject;

		slotScript slots = Scenes.Add<slotScript>("slotScript");
		slots.panMang = panels;
		slots.gameOverPanel = panels.gameOverPanel;
		slots.mute = new Sprite { name = "mute" };
		slots.unMute = new Sprite { name = "unMute" };
		soundBtn = slots.soundBtn = Scenes.Btn("soundBtn", 900, 440);
		soundBtn.onClick.AddListener(slots.toggelMuteForAllSound);
		panels.pauseBtn.onClick.AddListener(slots.pauseGameAndShowPausePanel);
		// There are three menu buttons, on the game-over, loser and pause panels, and all load the
		// menu. Only the game-over one is kept as menuBtn.
		resumeBtn = Bind(Scenes.Btn("resumeBtn", 0, 0, panels.pausePanel), slots.resumeGameAndShowPauseBtn);
		quitBtn = Bind(Scenes.Btn("quitBtn", 0, 0, panels.quitePanel), slots.quitApplication);
		backBtn = Bind(Scenes.Btn("backBtn", 100, 0, panels.quitePanel), slots.resumeGameAndShowPauseBtnAndPreviousPanel);
		menuBtn = Bind(Scenes.Btn("menuBtn", 0, -100, panels.gameOverPanel), slots.loadMenuScene);
		againBtn = Bind(Scenes.Btn("againBtn", 0, -100, panels.loserPanel), slots.loadLevelAgain);
		Bind(Scenes.Btn("menuBtn", 100, -100, panels.loserPanel), slots.loadMenuScene);
		Bind(Scenes.Btn("menuBtn", 100, -100, panels.pausePanel), slots.loadMenuScene);
	}

	/// <summary>
	/// Bind returns the button, so a button can be made, bound and stored in one expression.
	/// </summary>
	static Button Bind(Button b, UnityEngine.Events.UnityAction call) { b.onClick.AddListener(call); return b; }
}
