// Stand-in for the Unity engine, which can't run here: only the members that src/ calls, plus the
// settable statics through which the host (example/, tests/) supplies the device's input.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {
	public class MonoBehaviour {}
	public class Transform { public Quaternion rotation = Quaternion.identity; }
	public class GameObject { public Transform transform = new Transform(); }
	public class GUIText { public string text; }
	public enum KeyCode { Escape }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static readonly Vector3 up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
		internal N.Vector3 n => new N.Vector3(x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = Of(N.Quaternion.Identity);
		N.Quaternion n => new N.Quaternion(x, y, z, w);
		static Quaternion Of(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		const float rad = MathF.PI / 180f;

		// Turns z about Z, then x about X, then y about Y, as CreateFromYawPitchRoll does.
		public static Quaternion Euler(float x, float y, float z) => Of(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.n * b.n);
		public static Quaternion Inverse(Quaternion q) => Of(N.Quaternion.Inverse(q.n));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Of(N.Quaternion.Slerp(a.n, b.n, Math.Clamp(t, 0f, 1f)));
		// +Z onto forward, +Y toward upwards: CreateWorld's rows are the turned axes, its Z being minus its forward.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => Of(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.n, upwards.n)));

		// The inverse of Euler, read off the rotation matrix; at X = ±90 Z is taken as 0.
		public Vector3 eulerAngles { get {
			float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), cosX = MathF.Sqrt(m10 * m10 + m11 * m11);
			bool locked = cosX < 0.001f;
			float ey = locked ? MathF.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) : MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			return new Vector3(Degrees(MathF.Atan2(2 * (w * x - y * z), cosX)), Degrees(ey), Degrees(locked ? 0 : MathF.Atan2(m10, m11)));
		} }
		static float Degrees(float r) => Mathf.Repeat(r / rad, 360f);
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Repeat(float t, float length) => (t % length + length) % length;
	}

	// As on a device, disabled until enabled, and gravity reads zero while disabled.
	public class Gyroscope {
		Vector3 g;
		public Vector3 gravity { get => enabled ? g : new Vector3(); set => g = value; }
		public Quaternion attitude;
		public bool enabled;
	}

	public static class Input {
		public static Gyroscope gyro;
		public static string[] joystickNames = new string[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static string[] GetJoystickNames() => joystickNames;
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public static class Physics2D { public static Vector2 gravity; }
	public static class Time { public static float deltaTime; }
	public static class Application {
		public static bool quitAsked;
		public static void Quit() => quitAsked = true;
	}
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
