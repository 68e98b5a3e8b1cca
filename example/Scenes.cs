// The example host's scenes: it builds each scene's objects with the game's components and fills
// their fields, as the scene files would. Missing art: the objects have no picture.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// The build list: splash, main menu, then level n at build index n+1.
	/// </summary>
	public static void Register () {
		// The order sets the build index: 0 splash, 1 mainmenu, 2 to 4 the levels. Loading by name
		// looks the index up here.
		Host.scenes = new[] { "splash", "mainmenu", "level1", "level2", "level3" };
		Host.buildScene = Build;
	}//Register()

	/// <summary>
	/// Every name other than splash and mainmenu builds the same level; the levels differ only in
	/// name and build index.
	/// </summary>
	static void Build (string scene) {
		if (scene == "splash") {
			Make ("splash").AddComponent<SplashScript> ();
		} else if (scene == "mainmenu") {
			MainMenu ();
		} else {
			Level ();
		}//else
	}//Build()

	/// <summary>
	/// The new object joins the loaded scene's objects at once. An object made inactive hides
	/// itself and all its children from Find and from the frame's calls.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent != null ? parent.transform : null;
		o.SetActive (active);
		return o;
	}//Make()

	/// <summary>
	/// Fills each named field of script with a new object of that name: the object itself, or the
	/// component of the field's type that it gets.
	/// </summary>
	static void Fill (object script, GameObject parent, bool active, params string[] fields) {
		foreach (string field in fields) {
			// Each name must be a public instance field of the script's type, and that field's
			// type must be GameObject or a component type.
			FieldInfo info = script.GetType ().GetField (field);
			GameObject o = Make (field, parent, active);
			// For example, a Text field gets a Text component added to the new object of the same
			// name.
			info.SetValue (script, info.FieldType == typeof (GameObject) ? o : o.AddComponent (info.FieldType));
		}
	}//Fill()

	static void MainMenu () {
		GameObject menu = Make ("menu");
		menu.AddComponent<AudioSource> ();
		MainMenuScript script = menu.AddComponent<MainMenuScript> ();
		// These start shown; the panels below start hidden until the script opens them.
		Fill (script, menu, true, "title", "play", "bikeSelect", "soundOnOff");
		Fill (script, menu, false, "QuitPanel", "totalPoints", "chapterSelect", "bikeSelectMenu", "levelSelectChapter1", "levelSelectChapter2",
			"levelSelectChapter3");
		script.soundOnOffToggle = script.soundOnOff.AddComponent<Toggle> ();
		script.TotalPointsText = script.totalPoints.AddComponent<Text> ();
		// Four plain children, Btns0 to Btns3, whose visibility the tests check against the stored
		// RemoveAd and LevelDone.
		script.Btns = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			script.Btns[i] = Make ("Btns" + i, menu);
		}
		foreach (GameObject panel in new[] { script.levelSelectChapter1, script.levelSelectChapter2, script.levelSelectChapter3 }) {
			LevelSelectMenu levels = panel.AddComponent<LevelSelectMenu> ();
			// One button per level: five scenes less splash and menu gives three, named
			// levelButton1 to levelButton3 in each panel. The names repeat across panels, so
			// GameObject.Find reaches the button of whichever panel is shown.
			levels.levels = new GameObject[Host.scenes.Length - 2];
			for (int i = 0; i < levels.levels.Length; i++) {
				levels.levels[i] = Make ("levelButton" + (i + 1), panel);
				levels.levels[i].AddComponent<Button> ().interactable = false;
			}
		}
		// The AudioSource has no clip, so Play logs the object's name as Play ButtonSounds, which
		// the tests count.
		Make ("ButtonSounds").AddComponent<AudioSource> ().gameObject.AddComponent<ButtonSounds> ();

		BikeSelectMenuScript bikes = script.bikeSelectMenu.AddComponent<BikeSelectMenuScript> ();
		// The score keeper shares the totalPoints object with the menu's Text.
		bikes.scoreKeeper = script.totalPoints.AddComponent<ScoreKeeperScript> ();
		// Adding a RectTransform replaces the object's Transform and keeps its parent.
		bikes.bikeSelectionPanel = Make ("bikeSelectionPanel", script.bikeSelectMenu).AddComponent<RectTransform> ();
		Fill (bikes, bikes.bikeSelectionPanel.gameObject, true, "bike1Selected", "bike2lock", "bike3lock", "bike4lock", "bike5lock",
			"bike2points", "bike3points", "bike4points", "bike5points");
		// Only bike 1's selected mark starts shown; the marks for bikes 2 to 5 start hidden.
		Fill (bikes, bikes.bikeSelectionPanel.gameObject, false, "bike2Selected", "bike3Selected", "bike4Selected", "bike5Selected");
	}//MainMenu()

	static void Level () {
		// BikeController sends LoseControll and WinController to this object, so SendMessage
		// reaches every behaviour added to it here.
		GameObject controller = Make ("SceneConrtoller");
		controller.AddComponent<AudioSource> ();
		SceneConrtoller scene = controller.AddComponent<SceneConrtoller> ();
		scene.scoreKeeper = controller.AddComponent<ScoreKeeperScript> ();
		controller.AddComponent<LevelRevive> ();
		// The last level's build index.
		scene.maximumLevels = Host.scenes.Length - 1;
		// Named clips make Play log Play win music or Play lose music.
		scene.bgWin = new AudioClip { name = "win music" };
		scene.bgLose = new AudioClip { name = "lose music" };
		Fill (scene, null, true, "pauseButton");
		// pauseResume sits under pauseButton, so hiding pauseButton hides it too.
		Fill (scene, scene.pauseButton, true, "pauseResume");
		scene.guiTimeText = Make ("timer").AddComponent<Text> ();
		Fill (scene, null, false, "menuBackground", "youtube", "mainmenu", "replay", "next", "pauseText", "gameoverText", "pauseBackground",
			"finalScore", "finalTime", "bestScore", "winbg", "losebg", "ReviveLevel");
		// score, theTime and theBestScore start active but stay unseen while their parents are
		// hidden; finalScore and the others must be component fields, since their gameObject is
		// read.
		Fill (scene, scene.finalScore.gameObject, true, "score");
		Fill (scene, scene.finalTime.gameObject, true, "theTime");
		Fill (scene, scene.bestScore.gameObject, true, "theBestScore");

		GameObject buttons = Make ("control buttons");
		// One ControlButtonScript per value of the enum, all on one object and told apart only by
		// their action.
		foreach (ControlButtonScript.myAction action in System.Enum.GetValues (typeof (ControlButtonScript.myAction))) {
			buttons.AddComponent<ControlButtonScript> ().action = action;
		}
		// The tags carry the rules: the bike meeting ground is a crash, a finish trigger ends the
		// level, and the rider is tagged player.
		GameObject bike = Make ("bike", null, true, "bikebody");
		bike.AddComponent<Rigidbody2D> ();
		bike.AddComponent<Collider2D> ();
		bike.AddComponent<BikeController> ();
		Make ("rider", bike, true, "player").AddComponent<Collider2D> ();
		Make ("ground", null, true, "ground").AddComponent<Collider2D> ();
		Make ("finish", null, true, "finish").AddComponent<Collider2D> ().isTrigger = true;
		foreach (string zone in new[] { "slowZone", "normalZone" }) {
			GameObject o = Make (zone);
			o.AddComponent<Collider2D> ().isTrigger = true;
			o.AddComponent<SlowOrSpeedTime> ().slowTime = zone == "slowZone";
		}

		// Boxes at x 53 and 56 are 3 and 6 from the TNT at x 50, so both lie inside its radius of
		// 10.
		for (int i = 1; i <= 2; i++) {
			GameObject box = Make ("box" + i, null, true, "box");
			box.transform.position = new Vector3 (50 + 3 * i, 0, 0);
			box.AddComponent<Collider2D> ();
			box.AddComponent<Rigidbody2D> ();
		}
		TNTScript tnt = Make ("TNT").AddComponent<TNTScript> ();
		tnt.transform.position = new Vector3 (50, 0, 0);
		tnt.radius = 10;
		tnt.power = 1000;
		Make ("spinner").AddComponent<Rigidbody2D> ().gameObject.AddComponent<SpinnerScript> ();
		GameObject snow = Make ("snow");
		snow.AddComponent<ParticleSystem> ();
		snow.AddComponent<Renderer> ();
		snow.AddComponent<SnowFallScript> ();
	}//Level()
}//Scenes
