// The engine's part that the scene files play: each loader switches to its level and builds the
// objects that scene holds, with their tags, components and fields, as the engine would load them.
// Prefabs stay out of the scene until spawned; blank objects stand for art and sound.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };
	static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A hole, such as "Desert3_5"; its par is the level's data.</summary>
	public static void Hole(string level, int par)
	{
		Engine.Load(level);
		PlayerPrefs.SetInt(level + "Par", par);

		startgame starter = Add<startgame>("startgame");
		starter.game = Engine.Prefab("game", "game");
		game holes = starter.game.AddComponent<game>();
		holes.noOfHoles = 8;
		holes.holes = new int[10];
		holes.holesHits = new int[10];
		holes.holesTotal = new int[10];
		starter.music = Engine.Prefab("music", "music");
		starter.music.AddComponent<AudioSource>();

		// The ball and the camera control, spawned at the marker.
		startscript marker = Add<startscript>("startscript");
		marker.transform.position = new Vector3(0, 0.2f, 0);
		marker.ball = Engine.Prefab("ball", "ball");
		ballControl ball = marker.ball.AddComponent<ballControl>();
		ball.ahhhhSound = Clip("ahhhh");
		ball.ballHitSound = Clip("ballHit");
		ball.retryShotPowerUpSound = Clip("retryShot");
		marker.ball.AddComponent<Rigidbody>().drag = 1;
		marker.ball.AddComponent<AudioSource>();
		marker.ball.AddComponent<Collider>();

		marker.camControl = Engine.Prefab("camControl", "camController");
		camPivot pivot = marker.camControl.AddComponent<camPivot>();
		camRotate rotate = marker.camControl.AddComponent<camRotate>();
		rotate.theJoystick = Engine.Prefab("joystick", "tPad");
		rotate.theJoystick.AddComponent<Joystick>();
		GameObject ballCam = Engine.Prefab("ballCamera", "ballCam");
		ballCam.transform.parent = marker.camControl.transform;
		ballCam.transform.localPosition = new Vector3(0, 1, -3);

		// The GUI prefab that camPivot spawns, wired to the scene's GUI objects.
		pivot.GUIPrefab = Engine.Prefab("GUI", "GUIController");
		GUIController gui = pivot.GUIPrefab.AddComponent<GUIController>();
		pivot.GUIPrefab.AddComponent<AudioSource>();
		nguihandler hud = pivot.GUIPrefab.AddComponent<nguihandler>();
		Obj("guiCamera", "guiCam");
		Obj("skyCamera", "SkyCam");
		gui.innerPower1 = Obj("powerMeter", "innerPower");
		gui.innerPower2 = Obj("needle").transform;
		gui.innerPower2.parent = gui.innerPower1.transform;

		gui.hitButtonObject = Obj("hitButton");
		gui.jumpButtonObject = Obj("jumpButton");
		gui.jumpButtonSprite = gui.jumpButtonObject.AddComponent<tk2dSprite>();
		GameObject retryButton = Obj("retryButton");
		hud.retrySprite = retryButton.AddComponent<tk2dSprite>();
		hud.jumpSprite = gui.jumpButtonSprite;
		gui.menuButtonSprite = Add<tk2dSprite>("menuButton");
		gui.soundButtonSprite = Add<tk2dSprite>("soundButton");
		GameObject shopButton = Obj("shopButton");
		hud.shotTextMesh = Add<tk2dTextMesh>("shotsLabel");
		hud.parTextMesh = Add<tk2dTextMesh>("parLabel");
		hud.bestTextMesh = Add<tk2dTextMesh>("bestLabel");
		hud.hallPassMesh = Add<tk2dTextMesh>("holePassLabel");
		gui.guiObjects = new[] { gui.hitButtonObject, gui.jumpButtonObject, retryButton, gui.menuButtonSprite.gameObject,
			gui.soundButtonSprite.gameObject, shopButton, hud.shotTextMesh.gameObject, hud.parTextMesh.gameObject, hud.bestTextMesh.gameObject };
		gui.guiSkillzHiddenObjects = new[] { shopButton };
		gui.birdButton = Obj("birdButton");

		gui.buyJump = Obj("buyJumpPanel");
		gui.buyPass = Obj("buyPassPanel");
		gui.buyRetry = Obj("buyRetryPanel");
		gui.masterStore = Obj("storePanel");
		gui.storeGameObject = Obj("store");
		gui.stInternalScript = gui.storeGameObject.AddComponent<GUIStoreController>();
		gui.menuPause = Obj("pauseMenu");
		gui.finishGO = Obj("finishPanel");
		gui.failGO = Obj("failPanel");
		gui.finishStarSprites = Enumerable.Range(1, 3).Select(i => Add<tk2dSprite>("finishStar" + i)).ToArray();
		gui.finishStars = gui.finishStarSprites.Select(s => s.gameObject).ToArray();
		gui.earnedText = Add<tk2dTextMesh>("earnedLabel");
		gui.skillzContain = Obj("tournamentPanel");
		gui.skillFinishText = Add<tk2dTextMesh>("tournamentFinishLabel");
		gui.SkillzHowTo = Obj("tournamentHowTo");
		hud.starCountText = new[] { Add<tk2dTextMesh>("finishStarsLabel"), Add<tk2dTextMesh>("storeStarsLabel") };
		gui.star1Sound = Clip("star1");
		gui.star2Sound = Clip("star2");
		gui.star3Sound = Clip("star3");
		gui.failSound = Clip("fail");

		arrow pointer = Add<arrow>("arrow");
		pointer.gameObject.tag = "gameArrow";
		pointer.gameObject.AddComponent<Renderer>();
		pointer.matArrow = new Material { name = "arrow" };
		pointer.matInvisible = new Material { name = "invisible" };

		triggercontrol cup = Add<triggercontrol>("hole");
		cup.gameObject.AddComponent<AudioSource>();
		cup.gameObject.AddComponent<Collider>();
		cup.ballInHole = Clip("ballInHole");
		cup.apSound = Clip("applause");

		Add<GameOverTrigger>("outOfBounds").gameObject.AddComponent<Collider>();

		// The two tutorial overlays, each with its Exit button in a corner of the screen.
		Texture("howTo1", new Rect(0, 0, 960, 640)).gameObject.AddComponent<HowTo1>().Exit = Texture("howTo1Exit", new Rect(860, 540, 100, 100));
		Texture("howTo2", new Rect(0, 0, 960, 640)).gameObject.AddComponent<HowTo2>().Exit = Texture("howTo2Exit", new Rect(0, 540, 100, 100));
	}

	static GUITexture Texture(string name, Rect rect)
	{
		GUITexture texture = Add<GUITexture>(name);
		texture.pixelInset = rect;
		return texture;
	}

	/// <summary>The level select for the series in "SelectSender"; gives back the buttons of holes
	/// 1 to 8. Hole 1 is always open, so the lockable arrays hold holes 2 to 8.</summary>
	public static tk2dButton[] LevelSelect()
	{
		Engine.Load("LevelSelect");
		GUILevel select = Add<GUILevel>("levelSelect");
		select.seriesTitleMesh = Add<tk2dTextMesh>("title");
		select.hintText = Add<tk2dTextMesh>("hint");
		tk2dButton[] holes = Enumerable.Range(1, 8).Select(i => Add<tk2dButton>("hole" + i)).ToArray();
		select.levels = holes.Skip(1).ToArray();
		select.textLevel = Enumerable.Range(2, 7).Select(i => Add<tk2dTextMesh>("holeLabel" + i)).ToArray();
		select.locks = Enumerable.Range(2, 7).Select(i => Obj("lock" + i)).ToArray();
		foreach (GameObject locked in select.locks) locked.SetActive(false);
		select.stars = Enumerable.Range(1, 24).Select(i => Add<tk2dSprite>("star" + i)).ToArray();
		return holes;
	}

	/// <summary>The main menu; gives back its course button, whose tap sends ButtonUp.</summary>
	public static Transform MainMenu()
	{
		Engine.Load("MainMenu");
		Add<GUIManager>("GUIManager");
		return Obj("CourseEasy").transform;
	}
}
