// The start: does the engine's part for the game, as its scenes would in Unity. It builds each scene's
// objects and wires the scripts' fields, loads MainMenu, then runs the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Runs Start, then one command per input line until end of input, then Quit, which lets the
	/// running scripts see OnApplicationQuit and writes PlayerPrefs to disk.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) Do (line);
		Quit ();
	}

	public static void Start () {
		// The platform is Android, so the scripts' Android-only paths run; the tests show the back
		// key asks for the exit ad only there.
		Application.platform = RuntimePlatform.Android;
		// The order fixes Application.loadedLevel: MainMenu is 0 and Level1 to Level10 are 1 to
		// 10, so a level scene's index equals its number.
		Engine.Levels = new[] { "MainMenu" }.Concat (Enumerable.Range (1, 10).Select (n => "Level" + n))
			.Concat (new[] { "LevelSelectionScene", "Loading", "BusSelectionScene" }).ToArray ();
		Engine.Build = Build;
		// LoadLevel only marks MainMenu as pending; the frame after it builds the scene and runs
		// its Start, so input starts on a live menu.
		Application.LoadLevel ("MainMenu");
		Engine.Frame ();
	}

	public static void Quit () {
		// Only enabled scripts on active objects are called, as Engine.Scripts filters.
		foreach (var b in Engine.Scripts ()) Engine.Call (b, "OnApplicationQuit");
		PlayerPrefs.Save ();
	}

	// One command, then one frame.
	public static void Do (string line) {
		var w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case "click":
			// Count walks the whole sequence, so every active script with a method of that name is
			// called, not only the first; the optional third word is converted to the method's
			// parameter.
			if (Engine.Scripts ().Count (b => Engine.Call (b, w[1], w.ElementAtOrDefault (2))) == 0) Console.WriteLine ("nothing has " + w[1]);
			break;
		case "show":
			// Searches inactive objects too, unlike GameObject.Find, since its use is to switch a
			// hidden one on; the name may contain spaces.
			Engine.Objects.FirstOrDefault (o => o.name == string.Join (" ", w.Skip (1)))?.SetActive (true);
			break;
		case "move":
			// The name is every word between the command and the last three: "move Pickup Truck
			// -49 0 0" has 6 words, so Take (2) gives "Pickup Truck".
			GameObject.Find (string.Join (" ", w.Skip (1).Take (w.Length - 4)))?.transform.position = new Vector3 (F (w[^3]), F (w[^2]), F (w[^1]));
			break;
		case "key":
			// Holds only for the frame at the end of this command: Update sees it, then Frame
			// clears it.
			Engine.keyUp = Enum.Parse<KeyCode> (w[1]);
			break;
		case "wait":
			// Runs round (s × 10) − 1 frames, and the frame after the switch makes round (s × 10):
			// "wait 7" gives 70 frames of 0.1 s, "wait 0.1" just one.
			for (int i = 1; i < Math.Round (F (w[1]) * 10); i++) Engine.Frame ();
			break;
		case "look":
			Look ();
			break;
		default:
			Console.WriteLine ("commands: click NAME [ARG], show NAME, move NAME X Y Z, key NAME, wait SECONDS, look");
			break;
		}
		Engine.Frame ();
	}

	/// <summary>
	/// Invariant culture, so "6.5" parses with a dot whatever the machine's culture.
	/// </summary>
	static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Joins the names from the root down, as "UI/LevelComplete/XP".
	/// </summary>
	static string Path (Transform t) { return (t.parent == null ? "" : Path (t.parent) + "/") + t.gameObject.name; }

	static void Look () {
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (var o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			var s = Path (o.transform);
			if (!o.transform.localPosition.Equals (new Vector3 ())) s += " at " + o.transform.localPosition;
			if (o.GetComponent<Text> () != null) s += " text \"" + o.GetComponent<Text> ().text + "\"";
			if (o.audio != null && o.audio.isPlaying || o.animation != null && o.animation.isPlaying) s += " playing";
			if (o.rigidbody != null && o.rigidbody.isKinematic) s += " kinematic";
			foreach (var b in o.GetComponents<Behaviour> ().Where (b => !b.enabled)) s += " off:" + b.GetType ().Name;
			Console.WriteLine (s);
		}
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		var o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive (active);
		return o;
	}

	static GameObject Sound (string name) {
		var o = Obj (name);
		o.AddComponent<AudioSource> ().clip = new AudioClip { length = 2 };
		return o;
	}

	static GameObject Music () {
		var o = Sound ("Music");
		o.tag = "Music";
		return o;
	}

	/// <summary>
	/// LevelSelectionScene is tested before StartsWith ("Level"), which it also matches;
	/// BusSelectionScene matches no case and stays empty.
	/// </summary>
	static void Build (string scene) {
		if (scene == "MainMenu") {
			var menu = Sound ("MainMenu");
			var script = menu.AddComponent<MainMenuScript> ();
			script.rateUsDialog = Obj ("RateUsDialog", menu, false);
			script.removeAdsButton = Obj ("RemoveAdsButton", menu);
			script.music = Music ();
		} else if (scene == "LevelSelectionScene") {
			var selection = Sound ("LevelSelection");
			selection.AddComponent<LevelSelectionScript> ();
			var levels = Obj ("Levels", selection);
			// Each LevelN button gets one child, Lock, shown for every level but Level1 until the
			// selection script sets it.
			for (int i = 1; i <= 10; i++) Obj ("Lock", Obj ("Level" + i, levels), i > 1);
			Music ();
		} else if (scene == "Loading") {
			Obj ("Loading").AddComponent<LoadingScript> ();
		} else if (scene.StartsWith ("Level")) {
			BuildLevel ();
		}
	}

	static void BuildLevel () {
		// The intro objects start active and the game's (MainCamera, Main, Map, OriginalCar)
		// inactive; the tests check that starting the game swaps them.
		var game = Obj ("GamePlay").AddComponent<GamePlayScript> ();
		game.PlayerCh = Obj ("PlayerCh");
		game.PlayerCh.AddComponent<Animator> ();
		game.OriginalCh = Obj ("OriginalCh");
		game.animCamera1 = Obj ("animCamera1");
		game.animCamera1.AddComponent<Animator> ().enabled = false;
		game.animCamera2 = Obj ("animCamera2");
		game.MainCamera = Obj ("MainCamera", null, false);
		game.Main = Obj ("Main", null, false);
		game.Map = Obj ("Map", null, false);
		game.OriginalCar = Obj ("OriginalCar", null, false);
		game.DummyCar = Obj ("DummyCar");
		foreach (var name in new[] { "PhoneRing", "titanGarage", "Helpme", "Recoveryontheway", "GP" }) Sound (name);
		Obj ("man_getting_in_car").AddComponent<Animation> ().states["Take 001"] = new AnimationState { length = 4 };
		var truck = Obj ("Pickup Truck");
		truck.AddComponent<Rigidbody> ();
		var car = Obj ("TrafficCar");
		car.AddComponent<SWS.splineMove> ();
		// The car stands at x = 100, so the truck at x = −49 is 149 away and at −50 exactly 150.
		car.AddComponent<ManageAi> ().Player = truck;
		car.transform.position = new Vector3 (100, 0, 0);
		var ui = Sound ("UI");
		// Both result screens start inactive, so their scripts start only on the frame after
		// "show".
		var complete = Obj ("LevelComplete", ui, false);
		complete.AddComponent<GameCompleteScript> ().xpText = Obj ("XP", complete).AddComponent<Text> ();
		Obj ("LevelFailed", ui, false).AddComponent<GameFailScript> ();
	}
}
