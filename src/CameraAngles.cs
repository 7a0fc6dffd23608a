/*
 * Switches the view between the RCCCarCamera component and four fixed views around the object
 * tagged "Player". Each CamSwitching call moves to the next view: back, front, left, right, then
 * main again. Leaving main turns RCCCarCamera off. Update turns it back on once main is selected
 * again. In the four other views, Update eases this transform toward an offset taken in the
 * player's local frame and turns it to face the player.
 */
using UnityEngine;

public class CameraAngles : MonoBehaviour {
	[SerializeField]
	private Transform player;
	private Transform myT;
	/// <summary>
	/// Start and CamSwitching set exactly one of these to true, and Update acts on that one.
	/// </summary>
	bool main, back, front, left, right;

	[SerializeField]
	private float distanceDamp =  3f;
	[SerializeField]
	private float rotationDamp =  5f;
	/// <summary>
	/// Starts at 1 for main. Values 2 to 5 select back, front, left and right. 6 selects main and
	/// resets the counter to 1.
	/// </summary>
	private  int camCounter =1;
		// Use this for initialization
		void Awake () {
				// Awake runs before Start, so myT is cached before Start calls GetComponent on it.
				myT = transform;
		}
		void Start(){
		Time.timeScale = 1;
		main = true;
		back = false;
		front = false;
		left = false;
		right = false;
		// Starts in the main view with the car camera component in control.
		myT.GetComponent<RCCCarCamera> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {
			// The player is looked up again every frame, so a replaced player object is still
			// followed. With no tagged object, the camera stays where it is.
			if (GameObject.FindGameObjectWithTag ("Player")) {
				player = GameObject.FindGameObjectWithTag ("Player").transform;
				if (back == true) {
					Vector3 position = new Vector3 (0.01f, 8f, -10f);
					// The offset is rotated by the player's rotation. So (0.01, 8, -10) stays 8
					// units above and 10 behind the car whichever way it faces.
					Vector3 targetPoint = player.position + player.rotation * position;
					myT.position = Vector3.Lerp (myT.position, targetPoint, distanceDamp * Time.deltaTime);
					// Aims from the current position, not the target, so the camera faces the
					// player while still moving. Using player.up makes the camera tilt with the
					// car.
					var targetRot = Quaternion.LookRotation (player.position - myT.position, player.up);
					myT.rotation = Quaternion.Slerp (myT.rotation, targetRot, rotationDamp * Time.deltaTime);
				}
				if (front == true) {
					Vector3 position = new Vector3 (0f, 6f, 10f);
					Vector3 targetPoint = player.position + player.rotation * position;
					myT.position = Vector3.Lerp (myT.position, targetPoint, distanceDamp * Time.deltaTime);
					var targetRot = Quaternion.LookRotation (player.position - myT.position, player.up);
					myT.rotation = Quaternion.Slerp (myT.rotation, targetRot, rotationDamp * Time.deltaTime);
				}
				if (left == true) {
					Vector3 position = new Vector3 (-9f, 5f, 0f);
					Vector3 targetPoint = player.position + player.rotation * position;
					myT.position = Vector3.Lerp (myT.position, targetPoint, distanceDamp * Time.deltaTime);
					var targetRot = Quaternion.LookRotation (player.position - myT.position, player.up);
					myT.rotation = Quaternion.Slerp (myT.rotation, targetRot, rotationDamp * Time.deltaTime);
				}
				if (right == true) {
					Vector3 position = new Vector3 (9f, 5f, 0f);
					Vector3 targetPoint = player.position + player.rotation * position;
					myT.position = Vector3.Lerp (myT.position, targetPoint, distanceDamp * Time.deltaTime);
					var targetRot = Quaternion.LookRotation (player.position - myT.position, player.up);
					myT.rotation = Quaternion.Slerp (myT.rotation, targetRot, rotationDamp * Time.deltaTime);
				}
				// CamSwitching at 6 does not re-enable the component; this check does it on the
				// next frame.
				if (main == true) {
				myT.GetComponent<RCCCarCamera> ().enabled = true;
				}
					
			}
		
	}
	public void CamSwitching(){
		camCounter++;
		if (camCounter == 2) {
			back = true;
			front = false;
			main = false;
			left = false;
			right = false;
			// Only the first custom view disables the component. Front, left and right leave it
			// off.
			myT.GetComponent<RCCCarCamera> ().enabled = false;
		}
		if (camCounter == 3) {
			back = false;
			front = true;
			main = false;
			left = false;
			right = false;
			}
		if (camCounter == 4) {
			back = false;
			front = false;
			main = false;
			left = true;
			right = false;

		}
		if (camCounter == 5) {
			back = false;
			front = false;
			main = false;
			left = false;
			right = true;

		}
		if (camCounter == 6) {
			back = false;
			front = false;
			main = true;
			left = false;
			right = false;
			// Resetting to 1 makes the next press give 2, the back view, again.
			camCounter = 1;

		}
	}
}
