// Stand-in for the waypoint mover of the tween tools (served by no registry): moves its object along
// its waypoints at a speed, looping; Ruko() halts it, Chalo() sets it going again.
using UnityEngine;

public class hoMove : MonoBehaviour {
	public Vector3[] waypoints;
	public float speed = 5;
	public Vector3 StopPos;
	int next;
	bool halted;

	void Update () {
		if (halted)
			return;
		Vector3 to = waypoints [next] - transform.position;
		float step = speed * Time.deltaTime;
		if (to.magnitude <= step) {
			transform.position = waypoints [next];
			next = (next + 1) % waypoints.Length;
		} else {
			transform.position = transform.position + to.normalized * step;
			transform.rotation = Quaternion.LookRotation (to, Vector3.up);
		}
	}
	public void Ruko () {
		halted = true;
	}
	public void Chalo () {
		halted = false;
	}
}
