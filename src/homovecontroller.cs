/*
 * Pauses the hoMove component when the Player is within 20 units and in front of this object, and
 * resumes it once the player is more than 20 units away. While paused, the object is pinned at
 * hoMove.StopPos.
 */
using UnityEngine;

public class homovecontroller : MonoBehaviour {
	private RaycastHit hit;
	private Transform playerObj;
	private float dist;
	private bool move = true;

	// Use this for initialization
	void Start () {
		playerObj = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Holds the object in place each frame while stopped.
		if (!move) {
			transform.position = GetComponent<hoMove> ().StopPos;
		}
		dist = Vector3.Distance (transform.position, playerObj.position);
		if (dist > 20) {
			if(!GetComponent<hoMove>().enabled)
			{
				GetComponent<hoMove>().enabled=true;
				GetComponent<hoMove>().Chalo();
				if(!move)
				{
					move =true;
				}
			}
		} else {


			// The ray starts one unit above the pivot and reaches 50 units, beyond the 20-unit
			// stop range.
			if (Physics.Raycast (transform.position + new Vector3 (0, 1, 0), transform.forward, out hit, 50)) {
				if (GetComponent<hoMove> ().enabled) {
					if (hit.collider.transform.root.tag == "Player") {
						GetComponent<hoMove> ().Ruko ();
						GetComponent<hoMove> ().enabled = false;
						// The move flag records StopPos only once for each stop.
						if (move) {
							GetComponent<hoMove> ().StopPos = transform.position;
							move = false;
						}
					}
				}
			}
		}
	}
}
