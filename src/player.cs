/*
 * Drives the player vehicle's level logic: Update checks an upward ray and whether all four wheels
 * rest on ground tagged "finish", collisions with "obstacles" fail the level, and OnTriggerEnter
 * runs three traffic-signal checkpoints. Each checkpoint is a set of trigger colliders tagged
 * signalcheck, stop and TextStop (plus copies suffixed 1 and 2) that switch each other on and off.
 * Entering a signalcheck sets signalstopbool, so FixedUpdate calls stoptext each physics step and
 * the warning text follows the shared redLight of TrafficLightsControl1. Level outcomes go through
 * the GameManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
public class player : MonoBehaviour
{
    public GameObject Model_Bus;
    public GameObject RCCMainCamra;
    public  GameObject playerposition; 
    public WheelCollider fl, fr, rl, rr;
    WheelHit hit;
    public bool combool, failbool;
    /// <summary>
    /// Assigned in Start, so it stays null until some player's Start has run.
    /// </summary>
    public   static player instance;
    RaycastHit rayhit;
    public int index;
    public bool signalstopbool;
    /// <summary>
    /// Decremented by stopwalk before each wait, giving a delay that shrinks by one second per
    /// call.
    /// </summary>
    public float timei = 1;
    void Start()
    {
        instance = this;
        failbool = true;
        combool = false;
        signalstopbool = false;
      
    }

    /// <summary>
    /// While signalstopbool is set, the warning text is refreshed every physics step, not only on
    /// trigger entry.
    /// </summary>
    void FixedUpdate()
    {
        if (signalstopbool)
        {
            stoptext();
        }
    }
    void Update()
    {

        // Casts 0.5 units straight up from a point 1 unit above the pivot, so only objects just
        // over the vehicle are detected; a "lifter" hit is only logged.
        if (Physics.Raycast(transform.position + new Vector3(0, 1f, 0), Vector3.up,out rayhit, 0.5f))
        {
            print(rayhit.collider.gameObject.name);

            if (rayhit.collider.gameObject.tag == "lifter")
            {
                print("Mission Fail");
            }
        }

        // The shared hit is overwritten by each GetGroundHit just before its own tag test, which
        // the && order guarantees.
        if (fl.GetGroundHit(out hit) && hit.collider.tag == "finish" && fr.GetGroundHit(out hit) && hit.collider.tag == "finish" &&
          rl.GetGroundHit(out hit) && hit.collider.tag == "finish" && rr.GetGroundHit(out hit) && hit.collider.tag == "finish" && !GameManager.instance.GameFailpanel.activeSelf && combool==false)
        {

            GameManager.instance.LevelComplete();
        }
    }

    public void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "obstacles")
        {
            print("Level fail");
            GameManager.instance.levelfail();
        }

       
    }
    /// <summary>
    /// The two checks are complementary: the text is shown while redLight is true and hidden
    /// otherwise.
    /// </summary>
    public void stoptext()
    {
        if (TrafficLightsControl1.instance.redLight)
        {
            GameManager.instance.Text.SetActive(true);
            print("chal gyi red batti");
        }

        if (TrafficLightsControl1.instance.redLight == false)
        {
            GameManager.instance.Text.SetActive(false);
            print("ni chlna signal");
        }

    }

    /// <summary>
    /// With timei at 1, the first call lowers it to 0 and waits 0 seconds before stopping the Move
    /// script and both walk animations.
    /// </summary>
    IEnumerator stopwalk(GameObject obj)
    {
        timei--;
        yield return new WaitForSeconds(timei);

        obj.GetComponent<Move>().enabled = false;
        obj.GetComponent<Animator>().SetBool("Walk", false);
        obj.GetComponent<Animator>().SetBool("Walk1", false);
        

    }


    /// <summary>
    /// Tags are tested in separate if statements, so a stop collider runs both its checkpoint
    /// branch and the red-light fail check below.
    /// </summary>
    public void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag == "liftertag")
        {
            GameManager.instance.CarPurchaseText.SetActive(true);
            coll.transform.parent.GetComponent<Animator>().enabled = true;
            print("tag enter hua ");
        }
        // Passing the stop line closes the checkpoint: stop and TextStop are disabled, signalcheck
        // is re-armed and live text updates end.
        if (coll.gameObject.tag == "stop")
        {
            Debug.Log("signel followed");
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("TextStop").GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck").GetComponent<BoxCollider>().enabled = true;
            signalstopbool = false;
        }
        else if(coll.gameObject.tag == "signalcheck")
        {
            // Disabling signalcheck keeps re-entry from resetting the checkpoint while stop and
            // TextStop become live.
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("stop").GetComponent<BoxCollider>().enabled = true;
            GameObject.FindGameObjectWithTag("TextStop").GetComponent<BoxCollider>().enabled = true;
            // Shows the warning at once while the light is red. After that, stoptext follows
            // redLight.
            if (TrafficLightsControl1.instance.redLight)
            {
                GameManager.instance.Text.SetActive(true);
                 
            }
            signalstopbool = true;
        }
        // Leaving through TextStop clears the flag and re-arms signalcheck but leaves the stop
        // collider enabled.
        if(coll.gameObject.tag == "TextStop")
        {
            signalstopbool = false;
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck").GetComponent<BoxCollider>().enabled = true;
            print("issue");
        }

        // Runs after the stop branch disabled the collider but still matches the tag, so crossing
        // stop while redLight is true fails the level.
        if (coll.gameObject.tag == "stop" && TrafficLightsControl1.instance.redLight)
        {
            GameManager.instance.levelfail();
        }


        //second signal 

        if (coll.gameObject.tag == "stop1")
        {
            // Second checkpoint repeats the first with tags suffixed 1, sharing signalstopbool and
            // the same warning text.
            Debug.Log("signel followed");
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("TextStop1").GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck1").GetComponent<BoxCollider>().enabled = true;
            signalstopbool = false;
        }
        else if (coll.gameObject.tag == "signalcheck1")
        {
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("stop1").GetComponent<BoxCollider>().enabled = true;
            GameObject.FindGameObjectWithTag("TextStop1").GetComponent<BoxCollider>().enabled = true;
            if (TrafficLightsControl1.instance.redLight)
            {
                GameManager.instance.Text.SetActive(true);

            }
            signalstopbool = true;

        }

        if (coll.gameObject.tag == "TextStop1")
        {
            signalstopbool = false;
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck1").GetComponent<BoxCollider>().enabled = true;

        }

        if (coll.gameObject.tag == "stop1" && TrafficLightsControl1.instance.redLight)
        {
            GameManager.instance.levelfail();
        }

        //third signal 

        if (coll.gameObject.tag == "stop2")
        {
            // Third checkpoint, same sequence with suffix 2.
            Debug.Log("signel followed");
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("TextStop2").GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck2").GetComponent<BoxCollider>().enabled = true;
            signalstopbool = false;
        }
        else if (coll.gameObject.tag == "signalcheck2")
        {
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("stop2").GetComponent<BoxCollider>().enabled = true;
            GameObject.FindGameObjectWithTag("TextStop2").GetComponent<BoxCollider>().enabled = true;
            if (TrafficLightsControl1.instance.redLight)
            {
                GameManager.instance.Text.SetActive(true);

            }
            signalstopbool = true;

        }

        if (coll.gameObject.tag == "TextStop2")
        {
            signalstopbool = false;
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("signalcheck2").GetComponent<BoxCollider>().enabled = true;

        }

        if (coll.gameObject.tag == "stop2" && TrafficLightsControl1.instance.redLight)
        {
            GameManager.instance.levelfail();
        }





    }

}
