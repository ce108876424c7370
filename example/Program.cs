// The host's part, which Unity's player does for a real build: it builds the game's two scenes, reads typed
// commands (one a line, see README.md), runs frames on the stand-in engine and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes by hand, boots the start screen and turns each input line into one
/// engine action: a GUI click, a button press, a trigger between the Player and a named object, or
/// a number of fixed frames. After each action it prints the scene name and the lines the last
/// frame's OnGUI drew, while look and gizmos print object states or wire cubes without running a
/// frame. All game state lives in the engine's statics, so each call to Run boots afresh from the
/// start screen. Level wires scripts together through public fields and, for the platform, through
/// private fields set by reflection.
/// </summary>
public static class Host {

	/// <summary>
	/// Seconds per frame, also used to turn a wait into frames, so wait 1 runs round(1 / 0.02) = 50
	/// frames.
	/// </summary>
	const float Step = 0.02f;

	public static void Main () {
		Run (Console.In, Console.Out);
	}

	public static void Run (TextReader input, TextWriter output) {
		Engine.scenes ["Start Screen"] = StartScreen;
		Engine.scenes ["3D Scene 1"] = Level;
		Engine.Boot ("Start Screen");
		// This frame lets the start screen's OnGUI fill Engine.drawn before the first Show prints
		// it.
		Frame ();
		Show (output);
		// Reading stops at the end of input or as soon as a script calls Application.Quit, so any
		// later lines stay unread.
		for (string line; !Application.quit && (line = input.ReadLine ()) != null;)
			Do (line.Trim (), output);
		if (Application.quit)
			output.WriteLine ("(quit)");
	}

	static void StartScreen () {
		GameObject menu = new GameObject ("Menu");
		menu.AddComponent<StartButton> ().offsetV = 0;
		menu.AddComponent<QuitButton> ().offsetV = 100;
		menu.AddComponent<RecordDisplay> ();
	}

	static GameObject Make (string name, float x, float y, float z) {
		GameObject thing = new GameObject (name);
		thing.transform.position = new Vector3 (x, y, z);
		return thing;
	}

	/// <summary>
	/// The renderer gives look a colour and a hidden flag to print.
	/// </summary>
	static GameObject Shown (string name, float x, float y, float z) {
		GameObject thing = Make (name, x, y, z);
		thing.AddComponent<MeshRenderer> ();
		return thing;
	}

	static GameObject Key (string name, float x, float z) {
		GameObject key = Shown (name, x, 1, z);
		// Engine.Trigger ignores targets without an enabled collider, so this is what makes a key
		// touchable; the AudioSource carries the played flag that look reports.
		key.AddComponent<BoxCollider> ();
		key.AddComponent<AudioSource> ();
		key.AddComponent<Rotate> ();
		return key;
	}

	// As Unity's serializer sets a [SerializeField] private field.
	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}

	static void Level () {
		// Do finds the Player by this exact name, and this collider is the one every touch passes
		// to the target's OnTriggerEnter.
		BoxCollider player = Make ("Player", 5, 1, 0).AddComponent<BoxCollider> ();
		GameObject hud = new GameObject ("HUD");
		Timer timer = hud.AddComponent<Timer> ();
		KeyCount keys = hud.AddComponent<KeyCount> ();
		keys.timerScript = timer;
		keys.vOffsetTop = 150;
		hud.AddComponent<Pauser> ().timerScript = timer;

		Key1 red = Key ("RedKey", -5, 5).AddComponent<Key1> ();
		red.keyScript = keys;
		red.playerCollider = player;
		Key2 green = Key ("GreenKey", 5, 5).AddComponent<Key2> ();
		green.keyScript = keys;
		green.playerCollider = player;
		Key3 blue = Key ("BlueKey", 0, 20).AddComponent<Key3> ();
		blue.keyScript = keys;
		blue.playerCollider = player;

		GameObject door = Shown ("Door", 0, 1, -10);
		door.AddComponent<BoxCollider> ();
		DoorScript doorScript = door.AddComponent<DoorScript> ();
		doorScript.keyScript = keys;
		doorScript.timerScript = timer;
		doorScript.playerCollider = player;

		CageDestroy cage = Shown ("Cage", 10, 1, 10).AddComponent<CageDestroy> ();
		GameObject correct = Shown ("CorrectSphere", 10, 1, 10);
		correct.AddComponent<BoxCollider> ();
		correct.AddComponent<CorrectSphere> ().cageScript = cage;
		// This sphere has no collider, so touching it does nothing.
		Shown ("Sphere", -10, 1, 10);
		GameObject wrong = Shown ("WrongSphere", -7, 1, 10);
		wrong.AddComponent<BoxCollider> ();
		wrong.AddComponent<WrongSphere> ().timerScript = timer;
		wrong.AddComponent<RotateAround> ();

		GameObject killzone = Make ("Killzone", 0, -10, 0);
		killzone.AddComponent<BoxCollider> ();
		killzone.AddComponent<Killzone> ().timerScript = timer;

		GameObject platform = Make ("Platform", 0, 0, 10);
		platform.transform.localScale = new Vector3 (4, 1, 4);
		platform.AddComponent<Rigidbody> ();
		MovingPlatform moving = platform.AddComponent<MovingPlatform> ();
		// The field names must match the script's private fields: a wrong one makes GetField
		// return null and SetValue throw a NullReferenceException.
		Set (moving, "platform", platform.transform);
		Set (moving, "startTransform", Make ("PlatformStart", 0, 0, 5).transform);
		Set (moving, "endTransform", Make ("PlatformEnd", 0, 0, 15).transform);
		Set (moving, "platformSpeed", 2f);
	}

	// A frame; when it loads a level, one more, so that the screen shows the new scene.
	static void Frame () {
		if (Engine.Frame (Step))
			Engine.Frame (Step);
	}

	static void Do (string line, TextWriter output) {
		// Splitting only at the first space keeps names with spaces whole: click Main Menu gives
		// the verb click and the name Main Menu.
		string[] words = line.Split (' ', 2);
		string verb = words [0], name = words.Length > 1 ? words [1] : "";
		GameObject player = GameObject.Find ("Player"), target = GameObject.Find (name);
		float seconds;
		// Only a caption drawn as a button in the last frame can be clicked, so clicking a hidden
		// or unknown button falls through to unknown.
		if (verb == "click" && Engine.drawn.Contains ("[" + name + "]")) {
			Engine.click = name;
			Frame ();
		} else if (verb == "press" && (name == "Start" || name == "Restart")) {
			Engine.pressed = name;
			Frame ();
		} else if (verb == "touch" && player != null && target != null) {
			Engine.Trigger (player.GetComponent<Collider> (), target);
			Frame ();
		} else if (verb == "wait" && float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// A zero or negative time runs no frames, and wait 61 runs 3050.
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--)
				Frame ();
		} else if (line == "look") {
			foreach (GameObject thing in Engine.objects)
				output.WriteLine (Look (thing));
			return;
		} else if (line == "gizmos") {
			Engine.DrawGizmos ();
			foreach (string cube in Gizmos.drawn)
				output.WriteLine (cube);
			return;
		} else {
			output.WriteLine ("unknown: " + line);
			return;
		}
		Show (output);
	}

	static void Show (TextWriter output) {
		output.WriteLine (Engine.sceneName);
		foreach (string drawn in Engine.drawn)
			output.WriteLine ("  " + drawn);
	}

	static string Look (GameObject thing) {
		// Positions and angles print with at most two decimals, through Vector3's ToString.
		string line = thing.name + " " + thing.transform.position + " rotation " + thing.transform.eulerAngles;
		MeshRenderer renderer = thing.GetComponent<MeshRenderer> ();
		AudioSource source = thing.GetComponent<AudioSource> ();
		if (renderer != null)
			line += " " + renderer.material.color + (renderer.enabled ? "" : " hidden");
		if (source != null && source.played)
			line += " played";
		return line;
	}
}
