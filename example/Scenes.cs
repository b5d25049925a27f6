/*
 * Builds the splash and level scenes in code and gives tests two ways into them. Build picks the
 * scene from its name. Level makes the three buses, the parking markers with their trigger
 * children, the students, and the objective, timer, stars and UI controllers, and fills each
 * public field. Set fills by reflection the fields whose owner depends on which objective class is
 * used. Drive and Text look objects up with GameObject.Find, which only sees active objects, so
 * they reach only what the level currently shows.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list's scenes, built in code as the editor would have saved them: every public field
/// set, textures, sprites and sounds blank placeholders. The menu scene holds nothing of this code.
/// </summary>
public static class Scenes {
	public static readonly string[] levels = { "UISplashScreen", "UIMainMenu", "Level1", "Level2", "Level3", "Level4", "Level5" };
	/// <summary>
	/// Indexed like bus1 to bus3 and like ItemSelectionScript.startCounter below; index 0 gets the
	/// 23 polySurface parts and index 2 the seven Object and wheel parts.
	/// </summary>
	static readonly string[] buses = { "Bus1", "school_bus_2", "School Bus New" };

	public static void Build (string name) {
		if (name == "UISplashScreen")
			New ("UISplashScreen").AddComponent<UISplashScreen> ();
		// "Level3" gives Substring(5) = "3", so level 3; with no number after Level, int.Parse
		// throws, and any other name builds nothing.
		if (name.StartsWith ("Level"))
			Level (int.Parse (name.Substring (5)));
	}

	/// <summary>
	/// The player drives the chosen bus into the shown marker and stops there: the named triggers
	/// get the bus's collider.
	/// </summary>
	public static void Drive (string message, params string[] triggers) {
		// All three buses carry the Player tag, so the first active one is taken; with none
		// active, GetComponent is called on null and throws.
		Collider bus = GameObject.FindGameObjectWithTag ("Player").GetComponent<Collider> ();
		foreach (string trigger in triggers)
			GameObject.Find (trigger).SendMessage (message, bus, SendMessageOptions.DontRequireReceiver);
	}

	public static string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static GameObject New (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return New (name, parent, active).AddComponent<T> ();
	}

	static void Level (int level) {
		GameObject[] bus = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			bus[i] = New (buses[i]);
			bus[i].tag = "Player";
			bus[i].AddComponent<Rigidbody> ();
			bus[i].AddComponent<Collider> ();
			bus[i].AddComponent<VehicleControl> ();
			BusDoorController doors = bus[i].AddComponent<BusDoorController> ();
			doors.rightDoor = New ("rightDoor", bus[i]);
			doors.leftDoor = New ("leftDoor", bus[i]);
		}
		for (int i = 629; i <= 651; i++)
			Add<Renderer> ("polySurface" + i, bus[0]);
		foreach (string part in new[] { "Object005", "Object006", "wheel_b_l002", "wheel_b_r002", "wheel_f_l 003", "wheel_f_r003", "polySurface364" })
			Add<Renderer> (part, bus[2]);

		LevelController levelController = Add<LevelController> ("LevelController");
		levelController.bus1 = bus[0];
		levelController.bus2 = bus[1];
		levelController.bus3 = bus[2];

		// Each texture is a distinct blank object, so which one a bus part ends up with can be
		// told by reference.
		buscolors colors = Add<buscolors> ("buscolors");
		colors.bus1black = new Texture2D ();
		colors.bus1blue = new Texture2D ();
		colors.bus1yellow = new Texture2D ();
		colors.bus3black = new Texture2D ();
		colors.bus3blue = new Texture2D ();
		colors.bus3yellow = new Texture2D ();
		colors.bus2blueBlack = new Material ();

		ParkingController parking = Add<ParkingController> ("ParkingController");
		parking.wrongDirection = Add<Text> ("WrongDirectionText", null, false).gameObject;
		parking.wrongDirectionSound = Add<AudioSource> ("WrongDirectionSound");

		// Only the first marker is shown; each stop shows the next.
		GameObject[] marker = new GameObject[level == 5 ? 7 : 4];
		for (int i = 0; i < marker.Length; i++) {
			marker[i] = New ("parking" + (i + 1), null, i == 0);
			Add<frontC_Controller> ("front", marker[i]);
			Add<backC_Controller> ("back", marker[i]);
			Add<frontDirection> ("direction", marker[i]);
			Add<WrongDirection> ("wrong", marker[i]);
		}
		// Students that a stop hides start shown, and those it shows start hidden.
		int count = level < 3 ? 2 : level < 5 ? 4 : 8;
		GameObject[] student = new GameObject[count];
		GameObject[] droppedstudent = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// Only level 5 has more than four students: it shows 0 to 3 and hides 4 to 7; level 4
			// hides all students and is the only level that starts with its dropped students
			// shown.
			student[i] = New ("student" + i, null, level != 4 && i < 4);
			droppedstudent[i] = New ("droppedstudent" + i, null, level == 4);
		}
		GameObject minimap = Add<Blip> ("minimap_parking_point").gameObject;

		GameObject gamePlay = New ("GamePlay");
		Text scoreText = Add<Text> ("ScoreText", gamePlay);
		// ObjectiveController for levels 1 and 2, ObjectiveController2 for 3 and 4,
		// ObjectiveController3 for 5; the cast gives the conditional one common type.
		Component objective = level < 3 ? Add<ObjectiveController> ("ObjectiveController")
			: level < 5 ? Add<ObjectiveController2> ("ObjectiveController") : (Component)Add<ObjectiveController3> ("ObjectiveController");
		// Fields are set by name so one call fits all three classes; each name must be a public
		// field of the chosen class, else GetField gives null and SetValue throws.
		Set (objective, "student", student, "droppedstudent", droppedstudent, "minimap_parking_point", minimap,
			"scoreText", scoreText, "numberOfPicks", Add<Text> ("Picks", gamePlay), "numberOfDrops", Add<Text> ("Drops", gamePlay),
			"level_win_sound", Add<AudioSource> ("LevelWinSound"), "bus_park_sound", Add<AudioSource> ("BusParkSound"));
		// Level 5 takes its seven markers as one array, the others four separate fields.
		if (level == 5)
			Set (objective, "parking", marker);
		else
			Set (objective, "parking1", marker[0], "parking2", marker[1], "parking3", marker[2], "parking4", marker[3]);

		Timer timer = Add<Timer> ("Timer");
		timer.timeText = Add<Text> ("TimeText", gamePlay);
		timer.level_fail_sound = Add<AudioSource> ("LevelFailSound");

		StarsController stars = Add<StarsController> ("StarsController");
		stars.starsText = Add<Text> ("StarsText", gamePlay);
		stars.staroff1 = New ("staroff1", gamePlay);
		stars.staroff2 = New ("staroff2", gamePlay);
		stars.staroff3 = New ("staroff3", gamePlay);

		UINController ui = Add<UINController> ("UINController");
		ui.gamePlay = gamePlay;
		ui.scoreText = scoreText;
		ui.buttonLeft = New ("ButtonLeft", gamePlay);
		ui.buttonRight = New ("ButtonRight", gamePlay);
		ui.musicImages = new[] { new Sprite (), new Sprite () };
		ui.gamePaused = New ("PausePanel", null, false);
		ui.pausedScoreText = Add<Text> ("PausedScore", ui.gamePaused);
		Add<Button> ("Buttons", ui.gamePaused);
		Add<Button> ("Steering", ui.gamePaused);
		Add<Button> ("Accelerometer", ui.gamePaused);
		Button music = Add<Button> ("On", ui.gamePaused);
		music.image = music.gameObject.AddComponent<Image> ();
		ui.levelCompleted = New ("CompletedPanel", null, false);
		ui.completedScoreText = Add<Text> ("CompletedScore", ui.levelCompleted);
		ui.star1off = New ("star1off", ui.levelCompleted, false);
		ui.star2off = New ("star2off", ui.levelCompleted, false);
		ui.star3off = New ("star3off", ui.levelCompleted, false);
		ui.levelFailed = New ("FailedPanel", null, false);
		ui.failedScoreText = Add<Text> ("FailedScore", ui.levelFailed);

		Camera uiCamera = Add<Camera> ("UICamera");
		steering wheel = Add<steering> ("SteeringWheel");
		wheel.orthoCamera = uiCamera;
		wheel.text = new Texture2D ();
		wheel.maxRotation = 90;
		ui.steering = wheel.gameObject;
		ui.accelerometer = Add<accelerometerController> ("Tilt").gameObject;

		// startCounter picks the bus the camera follows and has to be 0, 1 or 2 when Level runs.
		Add<Camera> ("Main Camera").gameObject.AddComponent<SmoothFollowCSharp> ().target = bus[ItemSelectionScript.startCounter].transform;
		GameObject car = New ("TrafficCar");
		car.AddComponent<Collider> ();
		car.AddComponent<hoMove> ();
		car.AddComponent<TrafficCars> ();
		Add<RotationSccript> ("Arrow");
	}

	/// <summary>Sets fields by name, as the editor restores a saved scene.</summary>
	static void Set (Component script, params object[] fields) {
		// Names sit at even indexes with each value right after; an odd count makes fields[i + 1]
		// run past the end.
		for (int i = 0; i < fields.Length; i += 2)
			script.GetType ().GetField ((string)fields[i]).SetValue (script, fields[i + 1]);
	}
}
