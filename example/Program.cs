// The start: plays the host's part for the game's scripts, with the engine stand-in. It builds each
// scene's objects in code, as the scene files would hold them, runs frames, turns the commands typed
// on standard input into input, and prints what the screen shows. Commands: see README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main reads commands from standard input, one per line, and Run carries each one out; most
/// commands advance the player loop by one or more frames.
/// </summary>
static class Program {
	/// <summary>
	/// Printed when a command word is unknown, or when its arguments are missing or malformed.
	/// </summary>
	const string Usage = "usage: frames N | tap X Y | press X Y | drag X Y | release | key Escape|R|A | touch ID began|moved|ended|canceled X Y"
		+ " | stay NAME N | hit TAG | place NAME X Y Z | send METHOD | screen | prefs";

	static void Main() {
		// Parsing and printing of floats use the invariant culture, so "0.5" parses the same on
		// every machine and the screen output always uses dots.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Eighteen names: index 0 is MainMenu, 1 is LevelSelection, and 2 to 17 are Level1 to
		// Level16, so scene 2 is "Level1".
		PlayerLoop.scenes = new[] { "MainMenu", "LevelSelection" }.Concat(Enumerable.Range(1, 16).Select(n => "Level" + n)).ToArray();
		PlayerLoop.build = Build;
		// Builds the main menu and sends Awake to its behaviours; Start comes later, in the first
		// Frame.
		PlayerLoop.Load(0);
		string line;
		// The loop stops at end of input, or once Application.Quit sets quit during a frame.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null) {
			// Runs of spaces count as one separator, so an extra space does not shift the
			// arguments.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try {
				if (!Run(words)) Console.WriteLine(Usage);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException || e is ArgumentException) {
				Console.WriteLine(Usage);
			}
		}
	}

	static bool Run(string[] w) {
		switch (w[0]) {
			case "frames": Frames(int.Parse(w[1])); return true;
			// Two frames: the first has the button down and held, the second has it up. GUI.Button
			// fires on the mouse-up frame.
			case "tap": Mouse(w, true, true, false); Mouse(w, false, false, true); return true;
			case "press": Mouse(w, true, true, false); return true;
			case "drag": Mouse(w, true, false, false); return true;
			// The mouse position stays where the last press or drag put it.
			case "release": Input.mouseHeld = false; Input.mouseUp = true; Frames(1); return true;
			// KeyCode names are parsed case-sensitively; touch phases, on the next line, are not.
			// EndFrame clears keysDown, so the key counts for this one frame only.
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); Frames(1); return true;
			case "touch": Touch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2], true), Point(w, 3)); return true;
			// Keeps the Bus inside the named object's trigger for N frames. If that object has no
			// Collider, the explicit ArgumentException makes the command print the usage instead.
			case "stay":
				var contact = (Find("Bus"), Find(w[1]).GetComponent<Collider>() ?? throw new ArgumentException());
				PlayerLoop.inside.Add(contact);
				Frames(int.Parse(w[2]));
				PlayerLoop.inside.Remove(contact);
				return true;
			case "hit":
				// If no object has the tag, a new object is made with the tag as both name and
				// tag; like any GameObject, it joins the scene's objects. The contact is delivered
				// only in a frame whose timeScale is above 0, so while paused it stays queued.
				PlayerLoop.contacts.Add((Find("Bus"), new Collision { gameObject = PlayerLoop.objects.Find(o => o.tag == w[1]) ?? new GameObject(w[1]) { tag = w[1] } }));
				Frames(1);
				return true;
			// Moves the object without running a frame.
			case "place": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); return true;
			case "send": PlayerLoop.Send(Find("Bus"), w[1], null); return true;
			case "screen": Screen(); return true;
			// SortedDictionary lists the keys in order.
			case "prefs": foreach (var p in PlayerPrefs.values) Console.WriteLine("pref " + p.Key + " = " + p.Value); return true;
		}
		return false;
	}

	static void Frames(int n) {
		for (int i = 0; i < n && !PlayerLoop.quit; i++) PlayerLoop.Frame();
	}

	// X and Y are fractions of the screen from its top left; input is in pixels from the bottom left.
	static Vector2 Point(string[] w, int at) {
		return new Vector2(float.Parse(w[at]) * UnityEngine.Screen.width, (1f - float.Parse(w[at + 1])) * UnityEngine.Screen.height);
	}

	/// <summary>
	/// EndFrame resets down and up but not held, so a press or drag stays held until a release or a
	/// tap.
	/// </summary>
	static void Mouse(string[] w, bool held, bool down, bool up) {
		Input.mousePosition = Point(w, 1);
		Input.mouseHeld = held;
		Input.mouseDown = down;
		Input.mouseUp = up;
		Frames(1);
	}

	static void Touch(int id, TouchPhase phase, Vector2 position) {
		// Keeps one entry per finger id. EndFrame drops ended or canceled fingers after the frame
		// and marks the rest Stationary.
		Input.fingers.RemoveAll(t => t.fingerId == id);
		Input.fingers.Add(new Touch { fingerId = id, phase = phase, position = position });
		Frames(1);
	}

	/// <summary>
	/// Runs no frame. It shows what the latest frame's OnGUI recorded, since that list is cleared
	/// before each GUI pass.
	/// </summary>
	static void Screen() {
		Console.WriteLine("screen: scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		foreach (string drawn in PlayerLoop.screen) Console.WriteLine("  " + drawn);
		foreach (GameObject o in PlayerLoop.Active()) {
			GUITexture pad = o.GetComponent<GUITexture>();
			WheelCollider wheel = o.GetComponent<WheelCollider>();
			AudioSource source = o.GetComponent<AudioSource>();
			Rect r = pad ? pad.pixelInset : new Rect();
			// Converts the bottom-left pixel inset back to top-left fractions. For the left pad,
			// pixelInset.y is 54 and height 162, so 1 − 216/1080 = 0.8.
			Console.WriteLine("  object " + o.name
				+ (pad ? string.Format(" guitexture at {0:0.###} {1:0.###}", r.x / UnityEngine.Screen.width, 1f - (r.y + r.height) / UnityEngine.Screen.height) : "")
				+ (wheel ? string.Format(" rpm {0:0.#} steer {1:0.##}", wheel.rpm, wheel.steerAngle) : "")
				+ (source ? string.Format(" pitch {0:0.##}", source.pitch) + (source.mute ? " muted" : "") : ""));
		}
		Console.WriteLine("  heard:" + string.Concat(PlayerLoop.heard.Select(s => " " + s)));
		// Each report lists only the sounds played since the previous one.
		PlayerLoop.heard.Clear();
	}

	/// <summary>
	/// Searches all of the current scene's objects, inactive ones included, and returns the first
	/// with that name, or null.
	/// </summary>
	static GameObject Find(string name) { return PlayerLoop.objects.Find(o => o.name == name); }

	// Scene 0 the main menu, 1 the level selection, 2 to 17 the levels; the analytics object in each.
	static void Build(int scene) {
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
		if (scene == 0) Wire(new GameObject("MainMenu").AddComponent<MainMenu>());
		else if (scene == 1) Wire(new GameObject("LevelSelection").AddComponent<LevelSelection>());
		else BuildLevel(scene);
	}

	static void BuildLevel(int scene) {
		GameObject bus = new GameObject("Bus");
		bus.AddComponent<AudioSource>();
		bus.AddComponent<Rigidbody>();
		GameObject buttons = new GameObject("Buttons");
		Pad("Background_Gare", buttons, 0.93f, 0.18f, 0.06f, 0.34f);
		Pad("Reverse", buttons, 0.93f, 0.14f, 0.06f, 0.04f);
		Pad("Acc", buttons, 0.86f, 0.6f, 0.12f, 0.35f);
		Pad("Brake", buttons, 0.72f, 0.7f, 0.12f, 0.25f);
		Pad("Pause", buttons, 0.01f, 0.015f, 0.03f, 0.07f);
		GameObject buttons1 = new GameObject("buttons1");
		Pad("left", buttons1, 0.26f, 0.8f, 0.08f, 0.15f);
		Pad("right", buttons1, 0.36f, 0.8f, 0.08f, 0.15f);
		new GameObject("LeftLight");
		new GameObject("RightLight");
		foreach (string wheel in new[] { "FL", "FR", "RL", "RR" }) {
			new GameObject(wheel).AddComponent<WheelCollider>().radius = 0.4f;
			new GameObject(wheel + "_Transform");
		}
		// Wire finds objects by name, so everything a script refers to must exist before its Wire
		// call; the order here matters.
		Wire(bus.AddComponent<CanControlScript>());
		// Even scene indices (Level1, Level3, …) get Level1Script with a finish point 300 units
		// ahead on z; odd ones get MainScript.
		if (scene % 2 == 0) {
			new GameObject("FinishPoint").transform.position = new Vector3(0f, 0f, 300f);
			// Wire returns the script, so Player can be set after the field lookup.
			Wire(bus.AddComponent<Level1Script>()).Player = bus;
		} else {
			new GameObject("GlowPoint1") { tag = "Majic" }.AddComponent<Collider>();
			new GameObject("GlowPoint2") { tag = "Majic1" }.AddComponent<Collider>();
			foreach (string name in new[] { "Benches1", "Benches2", "ArrowDirection1", "ArrowDirection2", "MainCamera" }) new GameObject(name);
			Wire(bus.AddComponent<MainScript>());
		}
		// SirenScript's audio property finds this object's own AudioSource. Its siren clip loads
		// as a placeholder named "siren", which is the name the heard list prints.
		GameObject siren = new GameObject("Siren");
		siren.AddComponent<AudioSource>();
		Wire(siren.AddComponent<SirenScript>());
	}

	// A GUITexture at a rect given as fractions of the screen from its top left.
	static void Pad(string name, GameObject parent, float x, float y, float width, float height) {
		// Example: Acc at (0.86, 0.6, 0.12, 0.35) becomes pixelInset (1651.2, 54, 230.4, 378).
		GameObject pad = new GameObject(name);
		// Parented pads follow their parent's active state through activeInHierarchy.
		pad.transform.parent = parent.transform;
		int w = UnityEngine.Screen.width, h = UnityEngine.Screen.height;
		pad.AddComponent<GUITexture>().pixelInset = new Rect(x * w, (1f - y - height) * h, width * w, height * h);
	}

	// Sets a script's public fields as the scene file would: the Skin, blank art and sounds named after
	// the field, and the scene's objects (or their components) of the field's name.
	static T Wire<T>(T script) where T : MonoBehaviour {
		// Only public instance fields are set. A field with no matching rule, or no object of its
		// name, keeps its current value.
		foreach (var field in typeof(T).GetFields().Where(f => !f.IsStatic)) {
			GameObject named = Find(field.Name);
			// Every skin field gets the same placeholder skin, with custom styles named "0" to
			// "36".
			if (field.FieldType == typeof(GUISkin)) field.SetValue(script, Resources.Load("Skin", typeof(GUISkin)));
			else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip)) field.SetValue(script, Resources.Load(field.Name, field.FieldType));
			else if (named && field.FieldType == typeof(GameObject)) field.SetValue(script, named);
			else if (named && typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, named.GetComponent(field.FieldType));
		}
		return script;
	}
}
