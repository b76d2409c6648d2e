// The scene that the engine would load, built in code: the game's objects with the scripts on them
// and their public fields set. Sprites, textures and sound clips are blank placeholders with a name.
// Metres: the ball on the penalty spot at z 0, the goal line at z 11, the goal 7.32 wide and 2.44 high.
using UnityEngine;

public static class Scene {

	public static void Build(){
		GameObject manager = new GameObject("GameManager");
		DRABERIX_GameManager gm = manager.AddComponent<DRABERIX_GameManager>();
		manager.AddComponent<DRABERIX_InputManager>();
		DRABERIX_HUD hud = manager.AddComponent<DRABERIX_HUD>();
		manager.AddComponent<AudioSource>();
		DRABERIX_AudioManager audioManager = manager.AddComponent<DRABERIX_AudioManager>();
		manager.AddComponent<A_Language>();
		gm.audioManager = audioManager;
		// Height grows 0.25 per second of holding: 0.5 s gives 0.125, the value the tests expect.
		gm.fKickHeightIncSpeed = 0.25f;

		audioManager.acPlayerKick = Clip("kick", 0.5f);
		audioManager.acGameOver = Clip("game_over", 3f);
		audioManager.acGoal = Clip("goal", 2f);
		audioManager.acWin = Clip("win", 3f);
		audioManager.acBallHit = Clip("ball_hit", 0.3f);
		audioManager.acMovementKeyLeft = Clip("move_left", 0.4f);
		audioManager.acMovementKeyRight = Clip("move_right", 0.4f);
		// Music has its own AudioSource on a separate object, apart from the one on the manager.
		audioManager.music = Place("Music", 0, 0, 0).AddComponent<AudioSource>();
		audioManager.music.clip = Clip("music", 120f);

		hud.blue = new Color(0.2f, 0.4f, 1f, 1f);
		hud.red = new Color(1f, 0.1f, 0.1f, 1f);
		hud.gs = Style(null, null);
		hud.gsSpace = Style(null, null);
		hud.gsMenuButton = Style("button", null);
		hud.gsButtonComputer = Style("key", null);
		hud.gsButtonMobileLeft = Style("arrow_left", null);
		hud.gsButtonMobileRight = Style("arrow_right", null);
		hud.gsLangEnglish = Style("flag_english", "flag_english_lit");
		hud.gsLangTurkish = Style("flag_turkish", "flag_turkish_lit");
		hud.gsEmptyButton = Style(null, null);
		hud.gsBackiOS = Style("back", null);
		hud.texSpaceNormal = Texture("space");
		hud.texSpacePressed = Texture("space_pressed");
		hud.texBlue = Texture("blue");
		hud.texBlack = Texture("black");
		hud.texEmpty = Texture("empty");
		hud.texVeltatec = Texture("studio_logo");
		hud.texNoteOn = Texture("note_on");
		hud.texNoteOff = Texture("note_off");

		// Half the 0.22 box above y 0, so the ball rests on the ground.
		GameObject ball = Place("Ball", 0, 0.11f, 0);
		DRABERIX_Ball draberixBall = ball.AddComponent<DRABERIX_Ball>();
		ball.AddComponent<Rigidbody>();
		Box(ball, 0.22f, 0.22f, 0.22f, 0);
		draberixBall.fKickForce = 8;
		draberixBall.vInitForce = new Vector3(-1, 0, 0);
		draberixBall.fExtraForceMagnitude = 0.05f;
		draberixBall.shadow = Place("BallShadow", 0, 0.001f, 0).transform;
		// One metre behind the ball; the tests expect the kick along this line with the height as
		// y, so a ball at x 0.5 goes towards (0.5, height, 1) before scaling to fKickForce 8.
		Place("Player", 0, 0.11f, -1).AddComponent<DRABERIX_Player>();
		// Inner faces at x ±1.5, so a 0.22 ball against them has its centre at ±1.39, where the
		// tests expect the sway to turn.
		gm.ballLimitLeftBeforeKick = Box(Place("BallLimitLeft", -1.6f, 0.11f, 0), 0.2f, 1, 1, 0).transform;
		gm.ballLimitRightBeforeKick = Box(Place("BallLimitRight", 1.6f, 0.11f, 0), 0.2f, 1, 1, 0).transform;
		gm.lrXZ = Place("LineXZ", 0, 0.11f, 0).AddComponent<LineRenderer>();
		gm.lrHeight = Place("LineHeight", 0, 0.11f, 0).AddComponent<LineRenderer>();
		gm.lrShadow = Place("LineShadow", 0, 0.001f, 0).AddComponent<LineRenderer>();

		// Half of 1.9 above the ground, standing on the goal line.
		GameObject keeper = Place("Keeper", 0, 0.95f, 11);
		DRABERIX_Keeper draberixKeeper = keeper.AddComponent<DRABERIX_Keeper>();
		Box(keeper, 1, 1.9f, 0.3f, 0.5f);
		draberixKeeper.fCatchSpeed = 3;
		draberixKeeper.head = Place("Head", 0, 1.75f, 11, keeper).transform;
		draberixKeeper.leftFoot = Place("LeftFoot", -0.3f, 0.1f, 11, keeper).transform;
		draberixKeeper.happy = new Sprite { name = "keeper_happy" };
		draberixKeeper.sad = new Sprite { name = "keeper_sad" };
		GameObject keeperSprite = Place("KeeperSprite", 0, 0.95f, 11, keeper);
		draberixKeeper.spriteRenderer = keeperSprite.AddComponent<SpriteRenderer>();

		GameObject mainCamera = Place("MainCamera", 0, 1.6f, -4);
		mainCamera.AddComponent<Camera>();
		DRABERIX_Camera draberixCam = mainCamera.AddComponent<DRABERIX_Camera>();
		draberixCam.fMovementTime = 1;
		DRABERIX_2dObject keeperFacing = keeperSprite.AddComponent<DRABERIX_2dObject>();
		keeperFacing.bTurnToCamera = true;
		keeperFacing.draberixCam = draberixCam;
		GameObject ballCamera = Place("BallCamera", 0, 0.6f, -1.5f);
		Camera ballCam = ballCamera.AddComponent<Camera>();
		ballCam.fieldOfView = 40;
		ballCam.enabled = false;
		ballCamera.transform.rotation = Quaternion.Euler(10, 0, 0);
		ballCamera.AddComponent<DRABERIX_BallCamera>().vDistanceFromBall = new Vector3(0, 0.5f, -1.5f);
		// Four metres behind the goal line, turned 180 degrees to look back towards the ball.
		GameObject keeperCamera = Place("KeeperCamera", 0, 1.6f, 15);
		keeperCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
		gm.keeperCamera = keeperCamera.AddComponent<Camera>();
		gm.keeperCamera.enabled = false;
		GameObject introCamera = Place("IntroCamera", 0, 4, -8);
		gm.introCamera = introCamera.AddComponent<Camera>();
		introCamera.AddComponent<DRABERIX_IntroCam>();

		// Centred at half the 2.44 height and 0.5 behind the line, so it spans z 11 to 12 and x
		// ±3.66, between the posts.
		Trigger("Goal", 0, 1.22f, 11.5f, 7.32f, 2.44f, 1).AddComponent<DRABERIX_SuccessTrigger>();
		// Forty wide about x ∓23.66, each reaches from a post at ±3.66 out to ±43.66, and from y 0
		// to 10.
		Trigger("WideLeft", -23.66f, 5, 11.5f, 40, 10, 1).AddComponent<DRABERIX_FailTrigger>();
		Trigger("WideRight", 23.66f, 5, 11.5f, 40, 10, 1).AddComponent<DRABERIX_FailTrigger>();
		// Spans y 2.44 to 10: from the bar up to the top of the wide triggers.
		Trigger("OverTheBar", 0, 6.22f, 11.5f, 7.32f, 7.56f, 1).AddComponent<DRABERIX_FailTrigger>();
		// Spans z 5.25 to 5.75 across the pitch; the tests expect it to count only a ball coming
		// back.
		Trigger("HalfWay", 0, 5, 5.5f, 100, 10, 0.5f).AddComponent<DRABERIX_FailTrigger>().bIsHalfWayTrigger = true;
	}

	/// <summary>
	/// x, y and z are world coordinates, also for a child: Head at y 1.75 is 1.75 above the ground,
	/// not above the keeper.
	/// </summary>
	static GameObject Place(string name, float x, float y, float z, GameObject parent = null){
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Box(GameObject go, float width, float height, float depth, float bounciness){
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		box.bounciness = bounciness;
		return go;
	}

	static GameObject Trigger(string name, float x, float y, float z, float width, float height, float depth){
		GameObject go = Box(Place(name, x, y, z), width, height, depth, 0);
		// Box has just added this new object's only Collider, so this finds that one.
		go.GetComponent<Collider>().isTrigger = true;
		return go;
	}

	static AudioClip Clip(string name, float length){
		return new AudioClip { name = name, length = length };
	}

	static Texture2D Texture(string name){
		// A null name gives no texture, so Style(null, null) has no background in either state.
		return name == null ? null : new Texture2D { name = name };
	}

	static GUIStyle Style(string normal, string hover){
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.white;
		style.normal.background = Texture(normal);
		style.hover.background = Texture(hover);
		return style;
	}
}
