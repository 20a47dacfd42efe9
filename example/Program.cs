/*
 * Runs the game's scripts with no screen. Main hands MakeScene to Engine, loads scene 0, runs its
 * first frame, then reads standard input a line at a time and runs one more frame after each
 * command. MakeScene builds a scene's objects and fills the scripts' fields as the inspector
 * would; Level does this for every scene number other than 0, 1 and 2. Commands feed Input (key,
 * swipe), move the car (drive), advance time (wait) or print the active objects (show). Any other
 * word calls a matching public method on an active script by reflection, unless it names a held
 * button that is inactive or not interactable.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: makes each scene's objects and links them as the inspector would, runs the
/// frames, and takes the player's input as typed commands, one a line.
/// </summary>
class Program {
	static void Main () {
		Engine.makeScene = MakeScene;
		Engine.Load (0);
		// The first frame runs Awake and Start before any command is read, so the first show
		// already sees the scripts' setup.
		Engine.Frame ();
		string line;
		// Reading stops at the end of the stream, or once a script calls Application.Quit, which
		// sets Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string [] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				// A bad number, an unknown key name or a missing argument prints "cannot read" and
				// the run goes on; any other exception still ends it.
				try {
					Command (words);
				} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
					Console.WriteLine ("cannot read: " + line);
				}
				// One frame follows every command, so a scene load that a click requested happens
				// before the next line is read.
				Engine.Frame ();
			}
		}
	}

	static void Command (string [] words) {
		switch (words [0]) {
		case "key":
			// Frame clears keysDown at its end, so the key reads as down for exactly the one frame
			// that Main runs after this command.
			Input.keysDown.Add (Enum.Parse<KeyCode> (words [1]));
			break;
		case "swipe":
			float dx = float.Parse (words [1]), dy = float.Parse (words [2]);
			// Five frames of touches: Began at (400, 300), then Moved in quarter steps to (400 +
			// dx, 300 + dy), so "swipe 200 0" moves 50 pixels a frame. The Ended touch below is
			// seen on the frame that Main runs after the command.
			for (int n = 0; n <= 4; n++) {
				Input.touches = new [] { new Touch { phase = n == 0 ? TouchPhase.Began : TouchPhase.Moved, position = new Vector2 (400 + dx * n / 4, 300 + dy * n / 4) } };
				Engine.Frame ();
			}
			Input.touches = new [] { new Touch { phase = TouchPhase.Ended } };
			break;
		case "drive":
			Drive (float.Parse (words [1]), float.Parse (words [2]), float.Parse (words [3]));
			break;
		case "wait":
			// The cast truncates seconds / step, and the loop stops above 1 because Main's frame
			// after the command makes up the last one, so "wait 1" runs about 60 frames in all.
			for (int n = (int) (float.Parse (words [1]) / Engine.step); n > 1; n--) {
				Engine.Frame ();
			}
			break;
		case "show":
			Show ();
			break;
		default:
			Click (words);
			break;
		}
	}

	/// <summary>The car controller's part: the active car, unless frozen, goes where it was driven.</summary>
	static void Drive (float x, float z, float yaw) {
		// Level makes all five cars inactive, so a car is found only after a script activates one.
		var car = Engine.objects.FirstOrDefault (o => o.activeSelf && o.GetComponent<ParkingScript> () != null);
		// A kinematic body is what show prints as frozen, and it is not moved.
		if (car == null || car.GetComponent<Rigidbody> ().isKinematic) {
			Console.WriteLine ("no car to drive");
			return;
		}
		// Height is kept and only x, z and yaw change; the triggers see the new place on the next
		// frame.
		car.transform.position = new Vector3 (x, car.transform.position.y, z);
		car.transform.eulerAngles = new Vector3 (0, yaw, 0);
	}

	/// <summary>
	/// A button's click: the public method of a script on an active object. A button that a
	/// script holds is named by its click and takes it only while active and enabled.
	/// </summary>
	static void Click (string [] words) {
		// The words are joined again to match a full object name such as "OpenLevel 5". A name
		// that matches no button object is not checked at all.
		var held = Engine.objects.FirstOrDefault (o => o.name == string.Join (" ", words) && o.GetComponent<Button> () != null);
		if (held != null && !(held.activeSelf && held.GetComponent<Button> ().interactable)) {
			Console.WriteLine ("locked: " + held.name);
			return;
		}
		// Scripts are tried in the order of Engine.objects and their components. The first one
		// whose own class declares a public instance method of that name, with as many int
		// parameters as there are arguments, is called.
		foreach (var script in Engine.Scripts ()) {
			var method = script.GetType ().GetMethod (words [0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			var parameters = method?.GetParameters ();
			if (method != null && parameters.Length == words.Length - 1 && parameters.All (p => p.ParameterType == typeof (int))) {
				// Each word after the first is parsed as an int, so "OpenLevel 5" calls OpenLevel
				// (5); a word that is not a number is caught in Main.
				method.Invoke (script, words.Skip (1).Select (w => (object) int.Parse (w)).ToArray ());
				return;
			}
		}
		Console.WriteLine ("unknown command: " + words [0]);
	}

	static void Show () {
		// The tests split the output on "scene " to cut it into screens.
		Console.WriteLine ("scene " + Application.loadedLevel);
		foreach (var o in Engine.objects.Where (o => o.activeSelf)) {
			// Each active object gets one line: its name, then a note for each component the
			// switch knows, in component order. An Animator reads as open when its Exit bool is
			// true. Position and facing appear only for objects with a collider, an arrow or a
			// swiper.
			Console.WriteLine (o.name + string.Concat (o.components.Select (c => c switch {
				Text text => " \"" + text.text + "\"",
				Slider slider => " value " + slider.value,
				Button button => button.interactable ? " enabled" : " disabled",
				Image image => " image fill " + image.fillAmount.ToString ("0.##"),
				Animator dialog => dialog.GetBool ("Exit") ? " open" : " closed",
				Rigidbody body => body.isKinematic ? " frozen" : "",
				Collider or LookAtTarget or Swiper => " at " + o.transform.position + " facing " + o.transform.eulerAngles,
				_ => ""
			})));
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so making it is enough to put
	/// it in the scene.
	/// </summary>
	static GameObject Make (string name, bool active = true) {
		var made = new GameObject (name);
		made.SetActive (active);
		return made;
	}

	static T Make<T> (string name) where T : Component, new () => Make (name).AddComponent<T> ();

	static AudioClip Clip (string name) => new AudioClip { name = name };

	/// <summary>
	/// The size is the full size, and the collider halves it. A car of 2 by 1 by 4 therefore
	/// overlaps a spot of 3 by 0.2 by 5 when its centre is within 2.5 in x, 0.6 in y and 4.5 in z.
	/// </summary>
	static GameObject Box (string name, string tag, float x, float y, float z, Vector3 size, bool active = true) {
		var box = Make (name, active);
		box.tag = tag;
		box.transform.position = new Vector3 (x, y, z);
		box.AddComponent<BoxCollider> ().size = size;
		return box;
	}

	static Transform Camera (float x, float y, float z) {
		var swiper = Make<Swiper> ("Camera");
		// The swiper's cam is its own object, so swipes turn the same transform that show prints.
		swiper.cam = swiper.gameObject;
		swiper.transform.position = new Vector3 (x, y, z);
		return swiper.transform;
	}

	static void MakeScene (int scene) {
		// Every scene gets a screenshot object and an audio source, and its scripts share the one
		// click clip.
		Make<TakeScreenshot> ("Screenshot");
		var sound = Make<AudioSource> ("Audio");
		var click = Clip ("click");
		if (scene == 0) {
			var menu = Make<MainMenuScript> ("Menu");
			menu.anim = Make<Animator> ("ExitDialog");
			menu.ExitDailog = menu.anim.gameObject;
			menu.anim2 = Make<Animator> ("Settings");
			menu.aud = sound;
			menu.clp = click;
		} else if (scene == 1) {
			var showroom = Make<VehicleSelection> ("Showroom");
			showroom.cars = Enumerable.Range (0, 5).Select (n => Make ("Car" + n).transform).ToArray ();
			for (int n = 0; n < 5; n++) {
				// Car n stands at x = 10n.
				showroom.cars [n].position = new Vector3 (n * 10, 0, 0);
			}
			// Prices match the cars by index, so car 0 costs nothing.
			showroom.prices = new [] { 0, 500, 1000, 2000, 4000 };
			showroom.cam = Camera (0, 0, 0);
			showroom.price = Make<Text> ("Price");
			showroom.TotalEarning = Make<Text> ("TotalEarning");
			showroom.unlockbtn = Make<Button> ("Unlock").gameObject;
			showroom.selectbtn = Make<Button> ("Select").gameObject;
			showroom.anim = Make<Animator> ("CashDialog");
			showroom.cashDialog = showroom.anim.gameObject;
			showroom.topspeed = Make<Slider> ("TopSpeed");
			showroom.handling = Make<Slider> ("Handling");
			showroom.suspension = Make<Slider> ("Suspension");
			showroom.aud = sound;
			showroom.clp = click;
		} else if (scene == 2) {
			var map = Make<LevelSelection> ("LevelMap");
			map.totalLevels = 12;
			map.loading = Make ("Loading", false);
			// Button i opens scene i + 3; its first child is the lock image.
			map.levels = new Button [12];
			for (int n = 0; n < 12; n++) {
				map.levels [n] = Make<Button> ("OpenLevel " + (n + 3));
				// Every level button starts not interactable, so Click refuses it until a script
				// enables it.
				map.levels [n].interactable = false;
				Make<Image> ("Lock" + (n + 3)).transform.SetParent (map.levels [n].transform);
			}
			map.aud = sound;
			map.clp = click;
		} else {
			// Every other scene number builds the same round.
			Level (sound, click);
		}
	}

	static void Level (AudioSource sound, AudioClip click) {
		var ui = Make<InGameUI> ("GameUI");
		// The tag makes this object findable by GameObject.FindGameObjectWithTag ("GameUI").
		ui.gameObject.tag = "GameUI";
		// A second AudioSource sits on the UI object itself, apart from the shared Audio one.
		ui.gameObject.AddComponent<AudioSource> ();
		ui.TotalGameTime = 60;
		ui.targetScore = 1800;
		ui.startDiaanim = Make<Animator> ("StartDialog");
		ui.Pauseanim = Make<Animator> ("PauseDialog");
		ui.timeupAnim = Make<Animator> ("TimeUpDialog");
		ui.damegedanim = Make<Animator> ("DamagedDialog");
		ui.sucessDiaAnim = Make<Animator> ("SuccessDialog");
		ui.TimeRemaining = Make<Text> ("TimeRemaining");
		ui.LevelScore = Make<Text> ("LevelScore");
		ui.starl = Make ("StarLeft", false);
		ui.starm = Make ("StarMiddle", false);
		ui.starr = Make ("StarRight", false);
		ui.loading = Make ("Loading", false);
		ui.UIExtras = new [] { Make ("Controls") };
		ui.aud = sound;
		ui.clp = click;
		ui.typer = Clip ("typer");
		ui.star = Clip ("star");
		ui.failure = Clip ("failure");
		ui.success = Clip ("success");

		// Three spots stand at x = -6, 0 and 6 with z = 10, and only Parking1 starts active.
		var spots = new [] { -6f, 0, 6 }.Select ((x, n) => Box ("Parking" + (n + 1), "Parking", x, 0, 10, new Vector3 (3, 0.2f, 5), n == 0)).ToArray ();
		// The ground has no body. A car at y 0.5 is 1 above it, equal to the summed half-heights,
		// so the strict overlap test never counts it.
		Box ("Ground", "Untagged", 0, -0.5f, 0, new Vector3 (200, 1, 200));
		Box ("Bonus1", "Bonus", -6, 0.5f, -8, new Vector3 (1, 1, 1));
		Box ("Bonus2", "Bonus", 6, 0.5f, -8, new Vector3 (1, 1, 1));
		Make<LookAtTarget> ("Arrow").transform.position = new Vector3 (0, 2, 0);
		Camera (0, 5, -10);
		// One fill image and one canvas are shared by all five cars, and the fill starts hidden.
		var fill = Make<Image> ("ParkingFill").gameObject;
		fill.SetActive (false);
		var canvas = Make ("CarCanvas");
		var objective = Make<Animator> ("ObjectiveDialog");
		// All five cars start at the origin, inactive.
		ui.Cars = Enumerable.Range (0, 5).Select (n => Box ("Car" + n, "Player", 0, 0.5f, 0, new Vector3 (2, 1, 4), false)).ToArray ();
		foreach (var car in ui.Cars) {
			car.AddComponent<Rigidbody> ();
			var parking = car.AddComponent<ParkingScript> ();
			parking.parkingfill = fill;
			parking.carcanvas = canvas;
			parking.anim = objective;
			parking.parkings = spots;
			parking.aud = sound;
			parking.clp = click;
			parking.diamond = Clip ("diamond");
		}
	}
}
