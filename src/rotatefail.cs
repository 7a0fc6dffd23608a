using UnityEngine;

public class rotatefail : MonoBehaviour
{
    public Transform playercar; //another object

    public float speedMod = 5.0f; //a speed modifier


    // Use this for initialization
    void Start()
    {
        // The orbit centre is the object tagged "Player", which needs a Rigidbody.
        playercar = GameObject.FindGameObjectWithTag("Player").transform;
      

    }


    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance.isfail == true)
        {
            // Once a fail is flagged, freezes the car's position and rotation every frame, so the
            // camera circles a still car.
            playercar.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeRotationX |  RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePosition;
        }
        //rotate an object around another object, using your world position and how long the last frame took to process....
        transform.RotateAround(playercar.transform.position, 20 * Vector3.up, Time.deltaTime * speedMod);
    }
}
