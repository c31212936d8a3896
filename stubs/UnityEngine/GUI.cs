// Stand-in for the Unity engine, written for this project from what its scripts call; it is not
// Unity's code. Immediate-mode GUI: what OnGUI draws is recorded as the frame's screen.
using System;
using System.Globalization;

namespace UnityEngine {

public static class Screen {
	public static int width { get { return 1920; } }
	public static int height { get { return 1080; } }
}

public class GUIStyle {
	public string name = "";
	public int fontSize;
}

public class GUISkin : Object {
	public GUIStyle[] customStyles = new GUIStyle[0];
	public GUIStyle label = new GUIStyle();
}

public static class GUI {
	public static GUISkin skin;
	public static Matrix4x4 matrix = Matrix4x4.identity;
	internal static bool clickUsed;

	public static void DrawTexture(Rect position, Texture image) { Record("texture " + image.name, position); }

	public static void Label(Rect position, string text, GUIStyle style) { Record("label " + style.name + " \"" + text + "\"", position); }

	// True in the frame the mouse is released inside the button; the click is then used.
	public static bool Button(Rect position, string text, GUIStyle style) {
		Record("button " + style.name, position);
		Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (clickUsed || !Input.GetMouseButtonUp(0) || !position.Contains(matrix.InverseMultiplyPoint(mouse))) return false;
		clickUsed = true;
		return true;
	}

	// Rects as fractions of the screen from its top left, with the rotation they are drawn at.
	static void Record(string what, Rect r) {
		string line = string.Format(CultureInfo.InvariantCulture, "{0} at {1:0.###} {2:0.###} size {3:0.###} {4:0.###}",
			what, r.x / Screen.width, r.y / Screen.height, r.width / Screen.width, r.height / Screen.height);
		float angle = matrix.angle;
		PlayerLoop.screen.Add(Math.Abs(angle) < 0.01f ? line : line + string.Format(CultureInfo.InvariantCulture, " rotated {0:0.#}", angle));
	}
}

public static class GUIUtility {
	// Rotates what is drawn after it by angle degrees around the pivot, in GUI pixels.
	public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
		double radians = angle * Math.PI / 180.0;
		float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
		Matrix4x4 rotation = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c,
			m03 = pivotPoint.x - c * pivotPoint.x + s * pivotPoint.y, m13 = pivotPoint.y - s * pivotPoint.x - c * pivotPoint.y };
		GUI.matrix = rotation * GUI.matrix;
	}
}

}

// Level1Script names this namespace; it uses nothing from it.
namespace UnityEngine.UI { }
