/*
 * Spins three wheels around their local x axis by speed degrees each frame, so 5 at 60 fps gives
 * 300 degrees per second.
 */
using UnityEngine;

public class rottatetyre : MonoBehaviour {

	public Transform Backtwheel;
	public Transform FrontRightwheel;
	public Transform FrontLeftwheel;
	public float speed = 5;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Backtwheel.transform.Rotate (speed, 0, 0);
		FrontRightwheel.transform.Rotate (speed, 0, 0);
		FrontLeftwheel.transform.Rotate (speed, 0, 0);


	}
}
