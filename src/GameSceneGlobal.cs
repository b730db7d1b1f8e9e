using UnityEngine;


// Entry point for scene
public class GameSceneGlobal : MonoBehaviour {
	public GUIText debugWatch1, debugWatch2;
	public GameObject gravityDirectionArrow;
	public GameObject playField;
	public float gravityMagnitude = 9.81f;
	
	private TiltInput tiltInput;
	
	// Use this for initialization
	public void Start () {
		debugWatch1.text = "";
		debugWatch2.text = "";
		
		// A device's gyro is disabled until enabled; this comes before TiltInput looks for it.
		if(Input.gyro != null)
			Input.gyro.enabled = true;
		tiltInput = TiltInput.Instance();
		// Start orientation for the arrow, used until a non-negligible gravity reading arrives in
		// Update.
		gravityDirectionArrow.transform.rotation = Quaternion.LookRotation(Vector3.up,Vector3.forward);
		
		Physics2D.gravity = new Vector2(0f, -gravityMagnitude);
	}
	
	// Update is called once per frame
	public void Update () {
		tiltInput.Update();
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		
		// When there is no gyro this returns before the arrow and play field are touched, so they
		// keep their last rotation.
		if(Input.gyro == null) {
			debugWatch1.text = "No gyro detected";
			return;
		}
		
		Vector3 gravity2D = new Vector3(Input.gyro.gravity.x, Input.gyro.gravity.y, 0f);
		// Readings under 0.01 are skipped because LookRotation needs a direction and a near-zero
		// vector gives none.
		bool isNearlyZero = gravity2D.magnitude < 0.01;
		
		// The graphic arrow
		if(!isNearlyZero)
			gravityDirectionArrow.transform.rotation = Quaternion.LookRotation(gravity2D, Vector3.forward);
		
		// The physics
		if(!isNearlyZero) {
			// Y is negated so the play field turns opposite to the arrow's reading.
			Vector3 invertedGravity = new Vector3(gravity2D.x, -gravity2D.y, 0f);
			playField.transform.rotation = Quaternion.LookRotation(Vector3.forward, invertedGravity);
		}
	}
}
