using UnityEngine;

// Singleton that abstracts the gyro on the mobile device and the emulator
public class TiltInput {
	
	/// <summary>
	/// The counter starts at 0 with a gyro and at 60 without one, so IsCalibrating is true only in
	/// gyro mode, for its first 60 updates.
	/// </summary>
	private TiltInput() {
		// If has gyro, we can sample in the beginning and run with it, computer mode we can take a few frames for the mouse to settle then run once
		if(HasGyro()) {
			calibrationFrames = 0;
		} else {
			calibrationFrames = 60;
		}
		
		string[] names = Input.GetJoystickNames();
        foreach (string name in names)
        {
            Debug.Log("Found Joystick: " + name);
        }
	}
	
	public static TiltInput Instance() {
		if(instance == null) {
			instance = new TiltInput();
		}
		return instance;
	}
	
	public bool HasGyro()
	{
		return RemoteInput.gyro != null && RemoteInput.gyro.enabled;
	}
	
	public bool IsCalibrating() {
		return calibrationFrames < 60;
	}
	
	
	public void Update() {
		// Smooth the input.
		// The way the Smoothing works is:
		// * There's a known true rotation
		// * The player tilts the device, which is our initial estimate for the true rotation, i.e. what we want to smooth
		// * We lerp between our initial estimate and the previous result of the smoothing - i.e. our previous smooth estimate
		unadjustedPrevRotation = unadjustedCurrRotation;
		
		// A new Quaternion is all zeros, not identity; both branches below overwrite it.
		Quaternion estimate = new Quaternion(); // must init
		float slerpSpeed = 0f;
		
		if(HasGyro()) {
			slerpSpeed = 0.2f;
			Quaternion rot = RemoteInput.gyro.attitude;
			// X and Y angles are negated and Z kept, which mirrors the gyro attitude on two axes.
			estimate = Quaternion.Euler(-rot.eulerAngles.x, -rot.eulerAngles.y, rot.eulerAngles.z);
		} else {
			slerpSpeed = 0.01f;
			// Axis values from -1 to 1 map to -180 to 180 degrees, e.g. 0.5 gives 90.
			float horiAngle = Input.GetAxis("Tilt X") * 180f;
			float vertAngle = -Input.GetAxis("Tilt Y") * 180f;
			estimate = Quaternion.Euler(vertAngle,0,0) * Quaternion.Euler(0,0,horiAngle);
		}
		

		// Each calibration frame overwrites initialRotation, so the last sample before the counter
		// reaches 60 becomes the reference.
		if(IsCalibrating()) {
			initialRotation = estimate;
			calibrationFrames++;
			if(calibrationFrames == 60)
				currRotation = estimate;
		} else {
			// The slerp factor is per frame, so the smoothing goes on however long the game runs.
			unadjustedCurrRotation = Quaternion.Slerp(unadjustedPrevRotation, estimate, Time.deltaTime * slerpSpeed);
			// Attitude is reported relative to the calibrated reference.
			currRotation = Quaternion.Inverse(initialRotation) * unadjustedCurrRotation;
		}
	}
	
	public Quaternion GetAttitude() {
		return currRotation;
	}
	
	public float GetScreenRotationAngle() {
		// Uses the smoothed rotation without the calibration offset.
		return 180f - unadjustedCurrRotation.eulerAngles.z;
	}
	
	private int calibrationFrames;
	private Quaternion initialRotation = Quaternion.identity;
	private Quaternion currRotation = Quaternion.identity; // Quaternion.identity means "no rotation"
	private Quaternion unadjustedPrevRotation = Quaternion.identity;
	private Quaternion unadjustedCurrRotation = Quaternion.identity;

	private static TiltInput instance;
}
