// Stand-in for the remote device's input: its gyro is the one the engine stand-in's Input reports.
using UnityEngine;

public static class RemoteInput {
	public static Gyroscope gyro => Input.gyro;
}
