using UnityEngine;
using UnityEngine.UI;
public class FillSlider : MonoBehaviour {
	float loadtime;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Image> ().fillAmount = 0;
		loadtime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		 gameObject.GetComponent<Image> ().fillAmount = (Time.time - loadtime) / 2;
	}
}
