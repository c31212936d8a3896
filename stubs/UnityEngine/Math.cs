// Stand-in for the Unity engine, written for this project from what its scripts call; it is not
// Unity's code. Vectors, rects, the GUI matrix and Mathf.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static Vector2 up { get { return new Vector2(0f, 1f); } }
	public static Vector2 zero { get { return new Vector2(0f, 0f); } }

	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

	// The unsigned angle between two directions, in degrees from 0 to 180.
	public static float Angle(Vector2 from, Vector2 to) {
		double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (double)(to.x * to.x + to.y * to.y));
		if (lengths < 1e-15) return 0f;
		return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1.0, 1.0)) * 180.0 / Math.PI);
	}

	public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static float Distance(Vector3 a, Vector3 b) {
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public Vector2 center { get { return new Vector2(x + width / 2f, y + height / 2f); } }

	public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
}

// The GUI matrix; only its 2D part is kept, as only rotations in the screen plane are made.
public struct Matrix4x4 {
	internal float m00, m01, m03, m10, m11, m13;

	internal static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1f, m11 = 1f }; } }

	internal float angle { get { return (float)(Math.Atan2(m10, m00) * 180.0 / Math.PI); } }

	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
		return new Matrix4x4 {
			m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
			m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
	}

	// The point that this matrix moves onto p.
	internal Vector2 InverseMultiplyPoint(Vector2 p) {
		float det = m00 * m11 - m01 * m10, px = p.x - m03, py = p.y - m13;
		return new Vector2((m11 * px - m01 * py) / det, (m00 * py - m10 * px) / det);
	}
}

public static class Mathf {
	public static float Round(float f) { return (float)Math.Round(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static bool Approximately(float a, float b) {
		return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);
	}
}

}
