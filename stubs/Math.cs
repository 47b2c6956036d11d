// Stand-in for the Unity engine (namespace UnityEngine): its vectors, rotations, rectangles, colours, rays
// and random numbers, with the members that the scripts call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	internal float length { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

	internal static float Dot (Vector3 a, Vector3 b) {
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public static float Distance (Vector3 a, Vector3 b) {
		return (a - b).length;
	}

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float m = d.length;
		if (m <= maxDistanceDelta || m == 0) return target;
		return current + d * (maxDistanceDelta / m);
	}

	public static Vector3 operator + (Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator - (Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator * (Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public override string ToString () {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

/// <summary>A rotation; Euler angles in degrees, applied z, then x, then y, as in the engine.</summary>
public struct Quaternion {
	public float x, y, z, w;

	public Quaternion (float x, float y, float z, float w) {
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	internal static Quaternion Euler (Vector3 e) {
		double r = Math.PI / 360;
		Quaternion qx = new Quaternion((float)Math.Sin(e.x * r), 0, 0, (float)Math.Cos(e.x * r));
		Quaternion qy = new Quaternion(0, (float)Math.Sin(e.y * r), 0, (float)Math.Cos(e.y * r));
		Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(e.z * r), (float)Math.Cos(e.z * r));
		return qy * qx * qz;
	}

	public Vector3 eulerAngles {
		get {
			double d = 180 / Math.PI;
			double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
			double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ex * d), Degrees(ey * d), Degrees(ez * d));
		}
	}

	static float Degrees (double a) {
		return (float)((a % 360 + 360) % 360);
	}

	internal Quaternion Inverse () {
		return new Quaternion(-x, -y, -z, w);
	}

	public static Quaternion LookRotation (Vector3 forward) {
		if (forward.length == 0) return new Quaternion(0, 0, 0, 1);
		double d = 180 / Math.PI;
		float yaw = (float)(Math.Atan2(forward.x, forward.z) * d);
		float pitch = (float)(Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * d);
		return Euler(new Vector3(pitch, yaw, 0));
	}

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
		t = Math.Max(0, Math.Min(1, t));
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
		double angle = Math.Acos(Math.Min(1, dot * sign)), sin = Math.Sin(angle);
		float ka = sin < 1e-6 ? 1 - t : (float)(Math.Sin((1 - t) * angle) / sin);
		float kb = sign * (sin < 1e-6 ? t : (float)(Math.Sin(t * angle) / sin));
		return new Quaternion(ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
	}

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Cross(u, v) * 2;
		return v + t * q.w + Cross(u, t);
	}

	static Vector3 Cross (Vector3 a, Vector3 b) {
		return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}
}

public struct Rect {
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public bool Contains (Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public override string ToString () {
		return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}
}

public struct Color {
	public float r, g, b;
	public static Color red = new Color(1, 0, 0);

	public Color (float r, float g, float b) {
		this.r = r;
		this.g = g;
		this.b = b;
	}

	/// <summary>
	/// This stub prints three channels with two decimals; the engine's Color also has an alpha
	/// channel and prints as RGBA with three decimals.
	/// </summary>
	public override string ToString () {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", r, g, b);
	}
}

public struct Ray {
	public Vector3 origin, direction;

	public Ray (Vector3 origin, Vector3 direction) {
		this.origin = origin;
		// A zero direction gives NaN components in this stub, since it scales by 1 / 0; the
		// engine's Ray normalizes the direction with Vector3.normalized, which gives a zero vector
		// for a zero input.
		this.direction = direction * (1 / direction.length);
	}
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
	public float distance;
	/// <summary>
	/// In this stub this is always the collider's own transform, and it throws when no collider is
	/// set; the engine's RaycastHit.transform gives the hit rigidbody's transform when there is
	/// one, and null when nothing was hit.
	/// </summary>
	public Transform transform { get { return collider.transform; } }
}

public class Mathf {
	public static float Sin (float f) {
		return (float)Math.Sin(f);
	}
}

public class Random {
	/// <summary>A whole number from min up to, not including, max.</summary>
	public static int Range (int min, int max) {
		return Engine.random.Next(min, max);
	}
}
}
