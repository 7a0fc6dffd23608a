/*
 * Once the player comes within 10 units, shows the car purchase text and plays this object's
 * animation five seconds later; the active flag makes this happen only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lifter : MonoBehaviour
{

    bool active;
    Transform player;
    Animation anim;
    // Use this for initialization
    void Start()
    {
        active = false;
        anim = GetComponent<Animation>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!active)
        {
            float distance = Vector3.Distance(transform.position, player.position);
            if (distance < 10)
            {
                GameManager.instance.CarPurchaseText.SetActive(true);
                // Invoke finds the method by its name, so renaming MoveToTarget silently stops the
                // animation.
                Invoke("MoveToTarget", 5f);
                print("lIFTER sTART");
                active = true;
            }
        }
    }

    void MoveToTarget()
    {
        anim.Play();
    }
}
