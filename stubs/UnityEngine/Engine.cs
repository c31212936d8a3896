// Stand-in for the Unity engine, written for this project from what its scripts call; it is not
// Unity's code. The player loop, scenes, time, input, saved prefs, resources and the platform calls.
// PlayerLoop and the internal members are the hooks through which the example plays the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

internal static class PlayerLoop {
	internal class Invocation { public MonoBehaviour target; public string method; public double due; }
	internal class Routine { public IEnumerator body; public double due; public int afterFrame; }

	internal static string[] scenes;
	internal static Action<int> build;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Invocation> invokes = new List<Invocation>();
	internal static List<Routine> routines = new List<Routine>();
	// Trigger objects the body is inside, and the contacts of the next physics step.
	internal static List<(GameObject body, Collider trigger)> inside = new List<(GameObject, Collider)>();
	internal static List<(GameObject body, Collision collision)> contacts = new List<(GameObject, Collision)>();
	internal static List<string> screen = new List<string>();
	internal static List<string> heard = new List<string>();
	internal static int pendingLoad = -1;
	internal static bool quit;

	// Builds the scene's objects, then wakes them; the old scene is gone with its invokes and routines.
	internal static void Load(int index) {
		pendingLoad = -1;
		objects.Clear();
		invokes.Clear();
		routines.Clear();
		inside.Clear();
		contacts.Clear();
		Application.loadedLevel = index;
		Console.WriteLine("scene " + index + " " + scenes[index] + " loaded");
		build(index);
		foreach (MonoBehaviour b in Behaviours()) Send(b, "Awake");
	}

	// One frame of 1/60 s in scaled time.
	internal static void Frame() {
		Time.frameCount++;
		Time.deltaTime = Time.timeScale / 60f;
		Time.now += Time.deltaTime;
		foreach (MonoBehaviour b in Behaviours().Where(b => !b.hasStarted)) {
			b.hasStarted = true;
			Send(b, "Start");
		}
		if (Time.timeScale > 0) {
			foreach (WheelCollider wheel in Active().SelectMany(o => o.components.OfType<WheelCollider>())) wheel.Step(Time.deltaTime);
			foreach (var (body, trigger) in inside.ToList())
				if (trigger.gameObject.activeInHierarchy) Send(body, "OnTriggerStay", trigger);
			foreach (var (body, collision) in contacts) Send(body, "OnCollisionEnter", collision);
			contacts.Clear();
		}
		foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
		foreach (Invocation due in invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).ToList()) {
			invokes.Remove(due);
			Send(due.target, due.method);
		}
		foreach (Routine routine in routines.Where(r => r.due <= Time.now && r.afterFrame < Time.frameCount).ToList()) {
			routines.Remove(routine);
			Resume(routine);
		}
		screen.Clear();
		GUI.clickUsed = false;
		foreach (MonoBehaviour b in Behaviours()) {
			GUI.matrix = Matrix4x4.identity;
			Send(b, "OnGUI");
		}
		Input.EndFrame();
		if (pendingLoad >= 0) Load(pendingLoad);
	}

	internal static void Resume(Routine routine) {
		if (!routine.body.MoveNext()) return;
		WaitForSeconds wait = routine.body.Current as WaitForSeconds;
		routine.due = Time.now + (wait == null ? 0 : wait.seconds);
		routine.afterFrame = Time.frameCount;
		routines.Add(routine);
	}

	internal static IEnumerable<GameObject> Active() { return objects.Where(o => o.activeInHierarchy).ToList(); }

	static IEnumerable<MonoBehaviour> Behaviours() {
		return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	// A message reaches every behaviour of the object that has a method of that name, private or not.
	internal static void Send(GameObject target, string message, object argument) {
		foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>()) Send(b, message, argument);
	}

	internal static void Send(MonoBehaviour target, string message, object argument = null) {
		MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) return;
		try {
			method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
		} catch (TargetInvocationException e) {
			Console.WriteLine("error in " + target.GetType().Name + "." + message + ": " + e.InnerException.Message);
		}
	}
}

public static class Application {
	public static int loadedLevel { get; internal set; }
	public static string loadedLevelName { get { return PlayerLoop.scenes[loadedLevel]; } }

	// The load takes effect at the end of the frame.
	public static void LoadLevel(int index) { PlayerLoop.pendingLoad = index; }
	public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(PlayerLoop.scenes, name)); }

	public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

	public static void Quit() {
		Console.WriteLine("quit");
		PlayerLoop.quit = true;
	}
}

public static class Time {
	internal static double now;
	public static int frameCount;
	public static float deltaTime;
	public static float fixedDeltaTime = 0.02f;
	public static float timeScale = 1f;
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public static class AudioListener {
	public static float volume = 1f;
}

// Each key keeps the int or string it was set as, for the run.
public static class PlayerPrefs {
	internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

	public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
	public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
	public static void SetInt(string key, int value) { values[key] = value; }
	public static void SetString(string key, string value) { values[key] = value; }
}

public static class Resources {
	// The art is missing: each load gives a blank placeholder of the asked type, named by its path.
	public static Object Load(string path, Type systemTypeInstance) {
		Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
		asset.name = path;
		if (asset is GUISkin skin) skin.customStyles = Enumerable.Range(0, 37).Select(i => new GUIStyle { name = i.ToString() }).ToArray();
		return asset;
	}
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine("log " + message); }
}

public enum AndroidActivityIndicatorStyle { Small }

public static class Handheld {
	static AndroidActivityIndicatorStyle style;

	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Handheld.style = style; }
	public static void StartActivityIndicator() { Console.WriteLine("activity indicator " + style); }
}

public enum KeyCode { Escape, A, R }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
}

// Positions are in screen pixels from the bottom left.
public static class Input {
	public static Vector3 mousePosition { get; internal set; }
	internal static bool mouseHeld, mouseDown, mouseUp;
	internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
	internal static List<Touch> fingers = new List<Touch>();

	public static Touch[] touches { get { return fingers.ToArray(); } }

	public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
	public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

	// A pressed key lasts one frame; a lifted finger is gone, the others stay still.
	internal static void EndFrame() {
		mouseDown = mouseUp = false;
		keysDown.Clear();
		fingers.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		for (int i = 0; i < fingers.Count; i++) fingers[i] = new Touch { fingerId = fingers[i].fingerId, position = fingers[i].position, phase = TouchPhase.Stationary };
	}
}

}
