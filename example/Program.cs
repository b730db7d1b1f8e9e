// Does the engine's part: builds the scene's objects, calls Start, then Update once a frame, one input line a frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// One device object is kept for the whole run, so a tilt line only unhooks it, and the next
	/// gyro line hooks the same object back with fresh values.
	/// </summary>
	static Gyroscope gyro = new Gyroscope();

	public static void Main(string[] args) {
		Input.joystickNames = args;
		Time.deltaTime = 1 / 60f;
		var scene = new GameSceneGlobal { debugWatch1 = new GUIText(), debugWatch2 = new GUIText(), gravityDirectionArrow = new GameObject(), playField = new GameObject() };
		// The first line is read before Start, so its input is in place for Start and again for
		// frame 1. Each later line feeds the frame after it.
		string line = Read();
		scene.Start();
		Console.WriteLine($"start: {Watches(scene)} arrow={Angles(scene.gravityDirectionArrow)} gravity=({Number(Physics2D.gravity.x)}, {Number(Physics2D.gravity.y)})");
		// There is one frame per input line, and the run ends when Read returns null at end of
		// input.
		for(int frame = 1; line != null; frame++, line = Read()) {
			scene.Update();
			TiltInput tilt = TiltInput.Instance();
			Console.WriteLine($"frame {frame}: {Watches(scene)} arrow={Angles(scene.gravityDirectionArrow)} field={Angles(scene.playField)} calibrating={tilt.IsCalibrating()} attitude={Text(tilt.GetAttitude().eulerAngles)} screen={Number(tilt.GetScreenRotationAngle())}");
			if(Application.quitAsked) {
				Console.WriteLine("quit");
				return;
			}
		}
	}

	// Sets the input of the next line, if any, and returns that line.
	static string Read() {
		string line = Console.ReadLine();
		// At end of input, null becomes an empty string with no words. A blank line still returns
		// non-null, so its frame runs with only the key cleared.
		string[] words = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] v = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
		// Escape counts for a single line, because it is cleared before every line is parsed.
		Input.keyDown = null;
		if(words.Length == 0)
			return line;
		if(words[0] == "gyro") {
			Input.gyro = gyro;
			gyro.gravity = new Vector3(v[0], v[1], v[2]);
			gyro.attitude = Quaternion.Euler(v[3], v[4], v[5]);
		} else if(words[0] == "tilt") {
			Input.gyro = null;
			Input.axes["Tilt X"] = v[0];
			Input.axes["Tilt Y"] = v[1];
		} else if(words[0] == "esc") {
			Input.keyDown = KeyCode.Escape;
		}
		return line;
	}

	static string Watches(GameSceneGlobal scene) => $"watch1=\"{scene.debugWatch1.text}\" watch2=\"{scene.debugWatch2.text}\"";
	static string Angles(GameObject o) => Text(o.transform.rotation.eulerAngles);
	static string Text(Vector3 v) => $"({Number(v.x)}, {Number(v.y)}, {Number(v.z)})";
	/// <summary>
	/// Invariant culture keeps the printed numbers the same in every locale.
	/// </summary>
	static string Number(float f) => f.ToString("F1", CultureInfo.InvariantCulture);
}
