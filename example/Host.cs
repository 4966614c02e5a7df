// The example host: it plays the engine's part. It builds each scene of the build list from blank
// placeholder objects with the game's scripts attached, runs frames and takes typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Open(null) always takes build scene 0, so the error line runs only for a named scene that is
	/// not in the list; commands are read until input ends or Application.Quit is called.
	/// </summary>
	static void Main (string[] args) {
		if (!Open (args.Length > 0 ? args[0] : null)) {
			Console.WriteLine ("No scene " + args[0] + " in the build list");
			return;
		}
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	/// <summary>
	/// Sets up the build list, opens build scene 0, or the scene of that name, and runs its first frame.
	/// </summary>
	public static bool Open (string scene) {
		// Clearing first lets Open be called again, as the tests do, without duplicate entries.
		SceneManager.buildList.Clear ();
		SceneManager.buildList.Add (("Loading", Loading));
		SceneManager.buildList.Add (("MainMenu", Menu));
		SceneManager.buildList.Add (("Stage_1", () => Stage (1)));
		SceneManager.buildList.Add (("Stage_2", () => Stage (2)));
		SceneManager.buildList.Add (("Stage_3", () => Stage (3)));
		// FindIndex gives -1 for an unknown name, which skips opening and makes Open return false.
		int index = scene == null ? 0 : SceneManager.buildList.FindIndex (s => s.name == scene);
		if (index >= 0) {
			SceneManager.Open (index);
			SceneManager.Frame ();
		}
		return index >= 0;
	}

	/// <summary>
	/// One typed command, then the frames that the engine runs for it.
	/// </summary>
	public static void Do (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Each command except show and unknown ones is followed by frames, so its effects and any
		// pending scene load take hold before the next command.
		int frames = 1;
		switch (word.Length > 0 ? word[0] : "") {
		case "click":
			GameObject button = Find (word[1]);
			if (button != null) {
				button.SendMessage (word[2]);
			}
			break;
		case "key":
			// Frame clears the pressed keys at its end, so the key is down for exactly the one
			// frame this command runs.
			Input.keys.Add (Enum.Parse<KeyCode> (word[1]));
			break;
		case "touch":
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (float.Parse (word[1]), float.Parse (word[2])) } };
			break;
		case "hit":
			GameObject target = Find (word[1]);
			// The constructor joins the new object to the scene; removing it keeps it out of Find
			// and the frames, so it only carries the tag behind the Collider passed to
			// OnTriggerEnter.
			GameObject other = new GameObject (word[2]);
			SceneManager.objects.Remove (other);
			other.tag = word[2];
			if (target != null) {
				target.SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
			}
			break;
		case "wait":
			// Wait counts frames of the fixed unscaled step, not scaled time: at 0.02 s, "wait 2"
			// runs 100 frames and "wait 4.1" runs 205, even at timeScale 0.
			frames = (int)Math.Round (float.Parse (word[1]) / Time.unscaledDeltaTime);
			break;
		case "show":
			Show ();
			return;
		default:
			Console.WriteLine ("Commands: click OBJECT METHOD, key KEYCODE, touch DX DY, hit OBJECT TAG, wait SECONDS, show");
			return;
		}
		for (int n = 0; n < frames; n++) {
			SceneManager.Frame ();
		}
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a hidden object is reported as absent and null
	/// comes back.
	/// </summary>
	static GameObject Find (string name) {
		GameObject found = GameObject.Find (name);
		if (found == null) {
			Console.WriteLine ("No active object " + name);
		}
		return found;
	}

	static void Show () {
		Console.WriteLine ("scene " + SceneManager.buildList[SceneManager.loaded].name);
		foreach (GameObject shown in SceneManager.objects.Where (o => o.activeSelf)) {
			Text text = shown.GetComponent<Text> ();
			Slider slider = shown.GetComponent<Slider> ();
			Console.WriteLine ("  " + shown.name + " " + shown.transform.position
				+ (text == null ? "" : " text \"" + text.text + "\"")
				+ (slider == null ? "" : " slider " + slider.value));
		}
		Console.WriteLine ("gui: " + string.Join (" | ", GUI.texts));
		Console.WriteLine ("prefs: " + string.Join (" ", PlayerPrefs.saved.Select (p => p.Key + "=" + p.Value)));
	}

	static GameObject Place (string name, bool active) {
		GameObject placeholder = new GameObject (name);
		placeholder.SetActive (active);
		return placeholder;
	}

	/// <summary>
	/// Row("trucks", 6) gives trucks[0] to trucks[5], all starting hidden.
	/// </summary>
	static GameObject[] Row (string name, int count) {
		return Enumerable.Range (0, count).Select (n => Place (name + "[" + n + "]", false)).ToArray ();
	}

	/// <summary>
	/// Gives each public GameObject, Text and Slider field of the script that is not set yet a
	/// placeholder named after it. Objects whose names start with one of shown start active.
	/// </summary>
	static void Fill (object script, params string[] shown) {
		// Only fields still null are filled, so anything set before the call is kept; value-type
		// fields are never null, and array fields match none of the three types.
		foreach (FieldInfo field in script.GetType ().GetFields ().Where (f => f.GetValue (script) == null)) {
			bool active = shown.Any (field.Name.StartsWith);
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (script, Place (field.Name, active));
			} else if (field.FieldType == typeof (Text)) {
				field.SetValue (script, Place (field.Name, true).AddComponent<Text> ());
			} else if (field.FieldType == typeof (Slider)) {
				// The type name in front, as in LoadingBar.loadingBar, gives same-named slider
				// fields of different scripts different object names.
				field.SetValue (script, Place (script.GetType ().Name + "." + field.Name, true).AddComponent<Slider> ());
			}
		}
	}

	static void Loading () {
		LoadingBar loading = Place ("LoadingBar", true).AddComponent<LoadingBar> ();
		loading.loadingTime = 4;
		Fill (loading);
	}

	static void Menu () {
		GameObject menuObject = Place ("MainMenu", true);
		MainMenu menu = menuObject.AddComponent<MainMenu> ();
		menuObject.AddComponent<AudioSource> ();
		GameObject levelObject = Place ("LevelSelect", true);
		LevelSelect levels = levelObject.AddComponent<LevelSelect> ();
		levelObject.AddComponent<AudioSource> ();
		// One hidden garage object serves both MainMenu and LevelSelect, so both scripts show and
		// hide the same panel.
		menu.garage = levels.ShopPanel = Place ("garage", false);
		truck_selection garage = menu.garage.AddComponent<truck_selection> ();
		menu.garage.AddComponent<AudioSource> ();
		menu.loadingPanel = Place ("loadingPanel", false);
		// The shared bar starts disabled, so Frame gives it no Start or Update until it is
		// enabled.
		menu.bar = levels.bar = menu.loadingPanel.AddComponent<PlayLoadingBar> ();
		menu.bar.enabled = false;
		menu.bar.loadingTime = 4;
		Fill (menu.bar);
		Fill (menu, "play_panal", "SoundOff", "moreGames", "TotalPoints");
		// These lines come after Fill(menu), which creates the panels, and before Fill(levels),
		// which would otherwise give LevelSelect separate placeholders.
		levels.Levelpanal = menu.LevelPanal;
		levels.DayPanal = menu.DayPanal;
		levels.Exitpanal = menu.ExitPanel;
		levels.description = Row ("description", 10);
		Fill (levels, "load_");
		garage.trucks = Row ("trucks", 6);
		garage.truckinfo = Row ("truckinfo", 6);
		Fill (garage, "bye", "btn", "money");
		Place ("RotateCar", true).AddComponent<RotateCar> ();
		Place ("Rotatecam", true).AddComponent<Rotatecam> ();
		GameObject path = Place ("CameraInputDemo", true);
		path.AddComponent<SWS.splineMove> ();
		path.AddComponent<CameraInputDemo> ();
	}

	static void Stage (int stage) {
		Place ("Canvas", true).AddComponent<AudioSource> ();
		GameObject managerObject = Place ("manager", true);
		// Tags are set so that FindGameObjectWithTag, which only sees active objects, can reach
		// this object and the other tagged ones.
		managerObject.tag = "manager";
		PanalManager manager = managerObject.AddComponent<PanalManager> ();
		manager.stage = stage;
		RestartLoadingBar restart = managerObject.AddComponent<RestartLoadingBar> ();
		NextLoadingBar next = managerObject.AddComponent<NextLoadingBar> ();
		restart.enabled = next.enabled = false;
		restart.loadingTime = next.loadingTime = 4;
		Fill (restart);
		Fill (next);
		GameObject timerObject = Place ("Timer", true);
		timerObject.tag = "Timer";
		manager.gameTime = timerObject.AddComponent<Timer> ();
		manager.gameTime.gameTimer = 120;
		manager.gameTime.manager = manager;
		Fill (manager.gameTime);
		GameObject player = Place ("Player", true);
		player.tag = "Player";
		// Ten active points, each placed and turned differently: point 3 sits at (30, 0, 15) with
		// yaw 15 + 30 * 3 = 105 degrees.
		manager.position_1 = Enumerable.Range (0, 10).Select (n => Place ("position_1[" + n + "]", true)).ToArray ();
		for (int n = 0; n < 10; n++) {
			manager.position_1[n].transform.position = new Vector3 (10 * n, 0, 5 * n);
			manager.position_1[n].transform.eulerAngles = new Vector3 (0, 15 + 30 * n, 0);
		}
		manager.mainCar = Row ("mainCar", 5);
		Fill (manager, "Play_panal");
		EnemyKilling enemy = Place ("EnemyKilling", true).AddComponent<EnemyKilling> ();
		// Taken back out of the scene list, the body is never found or run, though the field still
		// holds it for Instantiate to copy.
		enemy.deadbody = new GameObject ("deadbody");
		SceneManager.objects.Remove (enemy.deadbody);
		Fill (enemy, "body");
		// The body object exists only once Fill has run, so its tag is set afterwards.
		enemy.body.tag = "Enemy";
		Fill (Place ("Helicopter", true).AddComponent<Helicopter> ());
		Fill (Place ("WaterTanker", true).AddComponent<WaterTanker> (), "fire");
		Fill (Place ("EnemyLeft", true).AddComponent<EnemyLeft> ());
		WallCollide wall = Place ("WallCollide", true).AddComponent<WallCollide> ();
		wall.wheel = Enumerable.Range (0, 4).Select (n => Place ("wheel[" + n + "]", true).AddComponent<WheelRotate> ()).ToArray ();
		Fill (wall);
		RotateAroundCar orbit = Place ("RotateAroundCar", true).AddComponent<RotateAroundCar> ();
		orbit.transform.eulerAngles = new Vector3 (20, 0, 0);
		orbit.target = player.transform;
	}
}
