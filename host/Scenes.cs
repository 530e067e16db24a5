/*
 * Builds each scene in code when the engine loads it. Register gives the main menu index 0, level
 * selection 1 and Level1 to Level9 indices 2 to 10, and all nine levels share one builder. The
 * builders make objects through Obj, Button, Sound and Animal. They wire scripts by direct
 * assignment or through Link, which sets fields by name so that one list, hud, can serve several
 * scripts.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes in build order, built in code with the objects, names and links that the
/// scripts find or are given (Unity keeps these in scene files).
/// </summary>
public static class Scenes {
	/// <summary>
	/// Passed to MainScript in every level as DeerDied and TargetTime.
	/// </summary>
	public const int KillsToWin = 1;
	public const float LevelTime = 120;

	public static void Register() {
		Engine.AddScene("MainMenuScene", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelection);
		for (int i = 1; i <= 9; i++) Engine.AddScene("Level" + i, Level);
	}

	/// <summary>
	/// The GameObject constructor adds the object to the scene. A child under an inactive parent is
	/// inactive in the hierarchy even with active left true, which is how the overlay buttons start
	/// hidden.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string name, GameObject parent = null) {
		GameObject o = Obj(name, parent);
		o.AddComponent<DialogButton>();
		return o;
	}

	static AudioClip Clip(string name) {
		// Only the name is set; sound lines print the clip name, so the name is what tells the
		// clips apart.
		return new AudioClip { name = name };
	}

	static GameObject Sound(string name, string clip) {
		GameObject o = Obj(name);
		o.AddComponent<AudioSource>().clip = Clip(clip);
		return o;
	}

	/// <summary>Sets each named field of the script (name, value, name, value ...), where it has one.</summary>
	static void Link(object script, params object[] fields) {
		for (int i = 0; i < fields.Length; i += 2) {
			// GetField finds a public field by exact, case-sensitive name, and a name the script
			// lacks is skipped silently. A value of the wrong type makes SetValue throw, and an
			// odd-length list throws when the last value is read. For example, Link(menu, "play",
			// b) sets menu.play to b.
			FieldInfo f = script.GetType().GetField((string)fields[i]);
			if (f != null) f.SetValue(script, fields[i + 1]);
		}
	}

	static GameObject Animal(string name, Vector3 position, float radius, params object[] clips) {
		GameObject o = Obj(name);
		o.transform.position = position;
		o.AddComponent<SphereCollider>().radius = radius;
		Animation a = o.AddComponent<Animation>();
		// Lengths must be passed as float literals such as 1f, because unboxing a boxed int as
		// float throws InvalidCastException.
		for (int i = 0; i < clips.Length; i += 2) a.AddClip((string)clips[i], (float)clips[i + 1]);
		return o;
	}

	/// <summary>HudCamera, whose AudioSource plays the music, with the sound effects 0 to 13.</summary>
	static void Hud() {
		GameObject hud = Sound("HudCamera", "music");
		AudioListenerScript sounds = hud.AddComponent<AudioListenerScript>();
		sounds.ButtonClick = Clip("click");
		sounds.Sounds = new AudioClip[14];
		for (int i = 0; i < sounds.Sounds.Length; i++) sounds.Sounds[i] = Clip("sound" + i);
	}

	static void MainMenu() {
		Hud();
		MainMenuScene menu = Obj("MainMenuScene").AddComponent<MainMenuScene>();
		Link(menu, "play", Button("play"), "sound", Button("sound"), "rateus", Button("rateus"), "moreapp", Button("moreapp"), "fbLike", Button("fbLike"));
		// menu.sound is the button Link set just above, so this needs a public field of that name.
		// Resources.Load gives null when Resources/ holds no file named music, which leaves the
		// sprite empty.
		menu.sound.AddComponent<SpriteRenderer>().sprite = Resources.Load("music", typeof(Sprite)) as Sprite;
		MainMenuScript script = Obj("MainMenuScript").AddComponent<MainMenuScript>();
		Link(script, "playButtonSound", Sound("playButtonSound", "click"), "rateUsButtonSound", Sound("rateUsButtonSound", "click"), "moreAppsButtonSound", Sound("moreAppsButtonSound", "click"));
	}

	/// <summary>BrightButtons 1 to 9 (Tagging 0 to 8) under DarkButtons' covers lock1 to lock9.</summary>
	static void LevelSelection() {
		Hud();
		LevelClickListeners listeners = Obj("LevelClickListeners").AddComponent<LevelClickListeners>();
		GameObject bright = Obj("BrightButtons"), dark = Obj("DarkButtons");
		for (int i = 1; i <= 9; i++) {
			GameObject level = Button(i.ToString(), bright);
			level.GetComponent<DialogButton>().Tagging = i - 1;
			Link(listeners, "Level" + i, level);
			Obj("lock" + i, dark);
		}
		Link(listeners, "Back", Button("Back"), "watchVideo", Button("watchVideo"));
		Obj("loading").AddComponent<SpriteRenderer>().enabled = false;
	}

	/// <summary>
	/// The layout of every level: the player at the origin, and the deer, the crocodile and the three
	/// elephants each out of the others' reach; the HUD, the overlays, AdScript and MyScreenShotScript.
	/// </summary>
	static void Level() {
		Hud();
		Sound("LevelSuccess", "success");
		Sound("LevelFail", "fail");
		// SideCamera starts inactive, while FaceCamera stays active with its Camera disabled, so
		// show reports the first as inactive and the second as camera off.
		GameObject mainCamera = Obj("MainCamera"), faceCamera = Obj("FaceCamera"), sideCamera = Obj("SideCamera", null, false);
		mainCamera.AddComponent<Camera>();
		faceCamera.AddComponent<Camera>().enabled = false;
		sideCamera.AddComponent<Camera>();

		// Radii decide trigger contact. The deer, at distance 40, is beyond 1 + 2 = 3. The
		// crocodile and the elephants, at 100 or more, are beyond 1 + 3 = 4. So no trigger fires
		// at load.
		GameObject player = Animal("Player", new Vector3(0, 0, 0), 1, "idle", 1f, "run", 2f, "attack", 1f, "attackNail", 1f, "die", 2f);
		player.tag = "Player";
		player.AddComponent<RadarSystem>();

		GameObject bars = Obj("Bars"), controls = Obj("Controls"), attack = Button("AttackButton");
		Obj("black", bars);
		Obj("red", bars).AddComponent<HealthBarManager>();
		// One list shared by MainScript and every animal script; since Link skips names a script
		// lacks, each script takes only the fields it declares.
		object[] hud = { "Source", player, "SideCamera", sideCamera, "MainCamera", mainCamera, "Controls", controls, "AttackButton", attack, "Bars", bars };

		GameObject pause = Obj("PauseObject", null, false);
		// The pause buttons are children of PauseObject, so while it is inactive GameObject.Find,
		// and so tap, cannot reach them.
		Link(pause.AddComponent<PauseMenuButtons>(), "MainMenuButton", Button("MainMenuButton", pause), "restart", Button("restart", pause), "resume", Button("resume", pause), "PauseObj", pause, "Controls", controls);
		GameObject success = Obj("ObjSuccess", null, false);
		Link(success.AddComponent<GamewinMenuButtons>(), "Controls", controls, "Next", Button("Next", success));
		GameObject fail = Obj("ObjFail", null, false);
		// This overlay also has buttons named MainMenuButton and restart. Find returns the first
		// active match, so tap reaches whichever overlay is showing, or the pause one if both are.
		Link(fail.AddComponent<GameoverMenuButtons>(), "MainMenuButton", Button("MainMenuButton", fail), "restart", Button("restart", fail), "PauseObj", fail, "Controls", controls);

		MainScript main = Obj("MainScript").AddComponent<MainScript>();
		// GetField matches case, so hud's MainCamera (the GameObject) and mainCamera (its Camera)
		// in the next call name different fields.
		Link(main, hud);
		Link(main, "Player", player, "ObjSuccess", success, "ObjFail", fail, "PauseObject", pause, "PauseButton", Button("PauseButton"),
			"Objective", Obj("Objective", null, false), "Skip", Obj("Skip", null, false), "pivot", Obj("pivot"),
			"changeCameraToFace", Button("changeCameraToFace"), "changeCameraView", Button("changeCameraView"),
			"mainCamera", mainCamera.GetComponent<Camera>(), "faceCamera", faceCamera.GetComponent<Camera>(),
			"TimeText", Obj("TimeText").AddComponent<TextMesh>(), "NoDeerDied", Obj("NoDeerDied").AddComponent<TextMesh>(),
			"DeerDied", KillsToWin, "TargetTime", LevelTime);

		GameObject deer = Animal("Deer", new Vector3(0, 0, 40), 2, "idle", 5f, "run", 1f, "death", 2f);
		DeerBahaviour deerScript = deer.AddComponent<DeerBahaviour>();
		deerScript.mNavMeshAgent = deer.AddComponent<NavMeshAgent>();
		deerScript.mNavMeshAgent.speed = 8;
		deerScript.DeerPos = new Transform[9];
		for (int i = 0; i < 9; i++) {
			deerScript.DeerPos[i] = Obj("DeerPos" + i).transform;
			// DeerPos0 to DeerPos8 stand in a row along z = 60, at x = i * 5 - 20, from -20 to 20
			// in steps of 5.
			deerScript.DeerPos[i].position = new Vector3(i * 5 - 20, 0, 60);
		}
		Link(deerScript, hud);
		Link(deerScript, "DeerHunt", Obj("DeerHunt").transform);

		GameObject crocodile = Animal("Crocodile", new Vector3(100, 0, 0), 3, "swim", 1f, "biteHigh", 0.5f, "death", 2f);
		crocodile.AddComponent<NavMeshAgent>();
		CrocodileBehaviour crocodileScript = crocodile.AddComponent<CrocodileBehaviour>();
		Link(crocodileScript, hud);
		// EnemyHuntPos is the player's own Transform, not a copy of its position. Red and Black
		// are children, so removing the crocodile removes them too.
		Link(crocodileScript, "EnemyHuntPos", player.transform, "Red", Obj("CrocodileRed", crocodile), "Black", Obj("CrocodileBlack", crocodile));

		// The two fixed elephants get no NavMeshAgent, unlike the crocodile and ChasingElephant.
		Link(Animal("Elephant", new Vector3(-100, 0, 0), 3, "idle", 1f, "TuskComboAttack", 2f, "death", 2f).AddComponent<ElephantBehavior>(), hud);
		Link(Animal("StatueElephant", new Vector3(0, 0, -100), 3, "idle", 1f, "TuskComboAttack", 2f, "death", 2f).AddComponent<ElephantBehavior1>(), hud);
		GameObject elephant = Animal("ChasingElephant", new Vector3(-100, 0, 100), 3, "idle", 1f, "run", 1f, "attack", 2f, "death", 2f);
		elephant.AddComponent<NavMeshAgent>();
		ElephantMovement elephantScript = elephant.AddComponent<ElephantMovement>();
		Link(elephantScript, hud);
		Link(elephantScript, "EnemyHuntPos", player.transform, "Red", Obj("ChasingElephantRed", elephant), "Black", Obj("ChasingElephantBlack", elephant));

		Obj("AdScript").AddComponent<AdScript>();
		Obj("MyScreenShotScript").AddComponent<MyScreenShotScript>();
	}
}
