using UnityEngine;

public class rotateCam : MonoBehaviour
{
    public Transform playercar; //another object

	public float speedMod = 5.0f; //a speed modifier


	// Use this for initialization
	void Start () {
		// Orbits the object tagged "finish", which must exist when Start runs.
		playercar = GameObject.FindGameObjectWithTag("finish").transform;

	}

	// Update is called once per frame
	void Update () {
		//rotate an object around another object, using your world position and how long the last frame took to process....
		transform.RotateAround(playercar.transform.position, 20 * Vector3.up, Time.deltaTime * speedMod);
	}
}
