/*
 * Cycles a traffic light on a 15-second countdown: red, then yellow, then green, then reset.
 * redLight is true only during red, and Start sets the static instance.
 */
using UnityEngine;

public class TrafficLightsControl1 : MonoBehaviour {

	public GameObject red;
	public GameObject green;
	public GameObject yellow;
	public static TrafficLightsControl1 instance;
	public bool redLight;
	public float timer1 = 15;
	void Start ()
	{
		instance = this;
		redLight = false;
	}
	void Update ()
	{
		timer1 -= Time.deltaTime;
		// At exactly 10 or 6.5, no branch matches and the lights keep their previous state.
		if (timer1 < 15 && timer1 > 10) {
			green.SetActive (false);
			yellow.SetActive (false);
			red.SetActive (true);
			redLight = true;
		} else if (timer1 < 10 && timer1 > 6.5f) {
			green.SetActive (false);
			yellow.SetActive (true);
			red.SetActive (false);
			redLight = false;
		} else if (timer1 < 6.5f && timer1 > 0) {
			green.SetActive (true);
			yellow.SetActive (false);
			red.SetActive (false);
			redLight = false;
		}
		if (timer1 <= 0) {
			timer1 = 15;
		}
	}
}
