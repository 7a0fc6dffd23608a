using UnityEngine;

public class FSlider : MonoBehaviour {
	float loadtime;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		loadtime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The bar fills in two seconds, e.g. one second after Start gives 0.5.
		gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount= (Time.time - loadtime) /2;
	}
}
