/*
 * Unit tests drive the scene frame by frame through the engine's settable statics and check its
 * texts, physics gravity, and the rotations it gives the arrow and play field. Each test gets a
 * new instance, whose constructor resets every shared static the tests rely on and empties
 * TiltInput's private singleton field, so no state carries over between tests. Rotations are
 * compared as Euler angles printed to one decimal.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene built as example/ builds it; the stand-in's statics are shared, so all of these stay in one class.
public class SceneTests {
	GameSceneGlobal scene = new GameSceneGlobal { debugWatch1 = new GUIText(), debugWatch2 = new GUIText(), gravityDirectionArrow = new GameObject(), playField = new GameObject() };

	public SceneTests() {
		// Nulling the static field by reflection makes the next TiltInput.Instance() build a fresh
		// object instead of reusing the previous test's.
		typeof(TiltInput).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Input.keyDown = null;
		Input.axes.Clear();
		Application.quitAsked = false;
		Time.deltaTime = 1 / 60f;
		// By default the device is turned 30 degrees about Z, with gravity straight down at (0,
		// -1).
		Input.gyro = new Gyroscope { attitude = Quaternion.Euler(0, 0, 30) };
		Gyro(0, -1);
	}

	static void Gyro(float x, float y) { Input.gyro.gravity = new Vector3(x, y, 0); }

	void Frames(int count) {
		for(int i = 0; i < count; i++)
			scene.Update();
	}

	static string Angles(Quaternion q) => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", q.eulerAngles.x, q.eulerAngles.y, q.eulerAngles.z);

	string Arrow => Angles(scene.gravityDirectionArrow.transform.rotation);
	string Field => Angles(scene.playField.transform.rotation);

	[Fact]
	public void StartClearsTextsSetsGravityAndPointsArrowUp() {
		scene.gravityMagnitude = 5f;
		scene.Start();
		Assert.Equal("", scene.debugWatch1.text + scene.debugWatch2.text);
		Assert.Equal(new Vector2(0, -5f), Physics2D.gravity);
		Assert.Equal(270f, scene.gravityDirectionArrow.transform.rotation.eulerAngles.x, 1);
	}

	[Fact]
	public void GyroTurnsArrowAlongGravityAndFieldAgainstIt() {
		scene.Start();
		Gyro(1, 0);
		Frames(1);
		// With gravity along +X, the arrow follows it and the field turns the opposite way, to 270
		// about Z.
		Assert.Equal("(0.0, 90.0, 90.0)", Arrow);
		Assert.Equal("(0.0, 0.0, 270.0)", Field);
		Gyro(1, 1);
		Frames(1);
		Assert.Equal("(315.0, 90.0, 90.0)", Arrow);
		Assert.Equal("(0.0, 0.0, 225.0)", Field);
		// A vector of length 0.005 leaves both rotations as the previous frame set them.
		Gyro(0.005f, 0);
		Frames(1);
		Assert.Equal("(315.0, 90.0, 90.0)", Arrow);
		Assert.Equal("(0.0, 0.0, 225.0)", Field);
	}

	[Fact]
	public void NoGyroIsReportedAndLeavesRotations() {
		Input.gyro = null;
		scene.Start();
		string arrow = Arrow;
		Frames(1);
		Assert.Equal("No gyro detected", scene.debugWatch1.text);
		Assert.Equal(arrow, Arrow);
		Assert.Equal("(0.0, 0.0, 0.0)", Field);
	}

	[Fact]
	public void EscapeQuits() {
		scene.Start();
		Input.keyDown = KeyCode.Escape;
		Frames(1);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void GyroModeCalibratesFor60FramesThenSmooths() {
		scene.Start();
		TiltInput tilt = TiltInput.Instance();
		// Frames 1 to 59 calibrate and report identity. Frame 60 ends calibration and reports the
		// device's 30 degrees, after which the attitude and screen angle change as further frames
		// run.
		Frames(59);
		Assert.True(tilt.IsCalibrating());
		Assert.Equal("(0.0, 0.0, 0.0)", Angles(tilt.GetAttitude()));
		Frames(1);
		Assert.False(tilt.IsCalibrating());
		Assert.Equal("(0.0, 0.0, 30.0)", Angles(tilt.GetAttitude()));
		Frames(1);
		Assert.Equal("(0.0, 0.0, 330.1)", Angles(tilt.GetAttitude()));
		Assert.Equal(179.9f, tilt.GetScreenRotationAngle(), 1);
		Frames(300);
		Assert.Equal(161f, tilt.GetScreenRotationAngle(), 1);
	}

	[Fact]
	public void WithoutGyroTheAxesTilt() {
		Input.gyro = null;
		Input.axes["Tilt X"] = 0.5f;
		Input.axes["Tilt Y"] = 0.25f;
		scene.Start();
		TiltInput tilt = TiltInput.Instance();
		Assert.False(tilt.HasGyro());
		Frames(300);
		Assert.False(tilt.IsCalibrating());
		Assert.Equal("(358.2, 1.7, 4.1)", Angles(tilt.GetAttitude()));
		Assert.Equal(175.9f, tilt.GetScreenRotationAngle(), 1);
	}
}
