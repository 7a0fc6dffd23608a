/*
 * Drives a walking person that faces the Player-tagged object and walks while GameManager flags
 * are set, and removes itself when the player touches it. Each frame it reads three flags on
 * GameManager.instance and mirrors each into its own Animator bool. The static peopleindex counts
 * people hit, and instance points at the last Move that started.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	bool destroyme;
	public Animator Anim;
	public static int peopleindex;
	public static Move instance;
	void Start () {
		// The counter is shared by all people, so every Move that starts sets it back to zero.
		peopleindex = 0;
		instance=this;
		Anim = gameObject.GetComponent<Animator>();
		}
	
	// Update is called once per frame
	void Update () {
		// Each flag drives only its own Animator parameter, so two or three walk bools can be true
		// together.
		if(GameManager.instance.animpeople)
		{
			GameManager.instance.Peopleprefab.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			GameManager.instance.peopleprefab1.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			
			Anim.SetBool("Walk",true);
			transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
		}
		else{
			Anim.SetBool("Walk",false);
		}
		if(GameManager.instance.animpeople1)
		{
			GameManager.instance.Peopleprefab.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			GameManager.instance.peopleprefab1.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			Anim.SetBool("Walk1",true);
		}
		else{
			Anim.SetBool("Walk1",false);
		}
		if(GameManager.instance.animpeople2)
		{
			GameManager.instance.Peopleprefab.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			GameManager.instance.peopleprefab1.transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform);
			transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			Anim.SetBool("Walk2",true);
		}
		else{
			Anim.SetBool("Walk2",false);
		}
	}
	void OnCollisionEnter(Collision col)
	{
		// Only the root's tag is checked, so a hit on any child of the player's hierarchy also
		// counts.
		if (col.collider.transform.root.tag == "Player") {
			peopleindex++;
			Destroy(this.gameObject);
			print("object destroy");
		}
	}
}
