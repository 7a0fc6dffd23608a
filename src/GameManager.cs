/*
 * Runs one level in the gameplay scene, using static values that gamecomplete sets in the menu.
 * Awake activates and detaches the vehicle chosen by currentTruck. Start activates the level
 * object and spawn point for currentlevel, hides the tagged fail and complete cameras, and sets
 * the time limit. Update counts the static timer down while the gameplay panel is active, and
 * calls levelfail once when time runs out before completion. levelfail and LevelComplete switch
 * cameras, then after a delay show a result panel and ads and set timeScale to 0. Resume sets it
 * back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public GameObject GamePlaypanel;
	public GameObject GameFailpanel;
	public GameObject GameCompletepanel;
	public GameObject GamePausepanel;
	public GameObject LevelsLevel;
	public GameObject LevelParent;
	public GameObject text,players;
	public AudioSource audio;
	public AudioClip Buttonaudiclip,LevelCompleteClip,LevelFailClip;
	public GameObject positions;
	public int IndexForCam,IndexForrateUs;
	public GameObject FinishHint,Text;
	public Text timeText;
	public bool parkbool;
	public GameObject pasengerParent;
	public GameObject Peopleprefab,peopleprefab1;
	public Slider gearSwitchSlider;
	public GameObject CarPurchaseText;
	public  static bool timeovebool = false;
	public bool timebool = true;
	public static GameManager instance;
	public GameObject completeCam,mainCam;
	public bool animpeople;
	public bool animpeople1;
	public bool animpeople2;
	public GameObject failcamra;
	public bool isfail;
	void Awake(){
		// Done in Awake so the chosen vehicle is already active when Start runs.
		players.transform.GetChild (gamecomplete.currentTruck).gameObject.SetActive (true);
		players.transform.GetChild (gamecomplete.currentTruck).transform.parent = null;
	}
	// Use this for initialization
	void Start () {
		timeovebool = false;
		animpeople = false;
		animpeople1 = false;
		animpeople2 = false;
		parkbool = false;
		instance = this;
		// currentlevel is 1-based and children are 0-based, so level 1 uses child 0. LevelsLevel
		// and positions each need at least currentlevel children.
		LevelParent = LevelsLevel.transform.GetChild (gamecomplete.currentlevel - 1).gameObject;
		LevelParent.SetActive (true);
		GameObject.FindGameObjectWithTag ("Player").transform.position = positions.transform.GetChild(gamecomplete.currentlevel-1).transform.position;
		GameObject.FindGameObjectWithTag ("Player").transform.rotation = positions.transform.GetChild(gamecomplete.currentlevel-1).transform.rotation;
		mainCam.SetActive (true);
		// Both result cameras are found by tag and stay disabled until levelfail or LevelComplete
		// enables one of them.
		failcamra = GameObject.FindGameObjectWithTag ("failcam");
		failcamra.GetComponent<Camera> ().enabled = false;
		completeCam = GameObject.FindGameObjectWithTag ("completecam");
		completeCam.GetComponent<Camera> ().enabled = false;
		if (gamecomplete.currentlevel - 1 == 0) {
			print ("working");
	}
		if (gamecomplete.currentlevel - 1 == 1) {
			print ("working2");
		}
		if (gamecomplete.currentlevel - 1 == 2) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 3) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 4) {
			print ("working");
			if (PlayerPrefs.GetInt ("Truck1") != 1) {
			}
		}
		if (gamecomplete.currentlevel - 1 == 5) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 6) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 7) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 8) {
			print ("working");
		}
		if (gamecomplete.currentlevel - 1 == 9) {
			print ("working");
			if (PlayerPrefs.GetInt ("Truck2") != 1) {
			}
		}
		// Time limit in seconds for each level index; for example, level 1 (index 0) gets 80 s.
		// Any index outside 0 to 9 keeps the current static value.
		if (gamecomplete.currentlevel - 1 == 0) {
			gamecomplete.currenttimeoflevel = 80;
		}
		if (gamecomplete.currentlevel - 1 == 1) {
			gamecomplete.currenttimeoflevel = 90;
		}
		if (gamecomplete.currentlevel - 1 == 2) {
			gamecomplete.currenttimeoflevel = 100;
		}
		if (gamecomplete.currentlevel - 1 == 3) {
			gamecomplete.currenttimeoflevel = 120;
		}
		if (gamecomplete.currentlevel - 1 == 4) {
			gamecomplete.currenttimeoflevel = 130;
		}
		if (gamecomplete.currentlevel - 1 == 5) {
			gamecomplete.currenttimeoflevel = 140;
		}
		if (gamecomplete.currentlevel - 1 == 6) {
			gamecomplete.currenttimeoflevel = 150;
		}
		if (gamecomplete.currentlevel - 1 == 7) {
			gamecomplete.currenttimeoflevel = 150;
		}
		if (gamecomplete.currentlevel - 1 == 8) {
			gamecomplete.currenttimeoflevel = 65;
		}
		if (gamecomplete.currentlevel - 1 == 9) {
			gamecomplete.currenttimeoflevel = 35;
		}
		AdManager.Instance.HideBanner ();
	}

	// Update is called once per frame
	void Update () {
		// Clamped at 0 so the display never goes negative. For example, 95.4 s gives minutes 1 and
		// seconds floor(35.4) = 35, shown as "01:35".
		int minutes = Mathf.FloorToInt (Mathf.Max (gamecomplete.currenttimeoflevel, 0) / 60F);
		int seconds = Mathf.FloorToInt (Mathf.Max (gamecomplete.currenttimeoflevel, 0) - minutes * 60);
		// Index 0 and index 1 are each formatted with "00", which pads them to two digits.
		timeText.text = string.Format ("{00:00}:{01:00}",minutes,seconds);
		if (gamecomplete.currenttimeoflevel >= 0) {
			// The timer only decreases while the gameplay panel is active. With timeScale at 0,
			// deltaTime is also 0.
			if (GamePlaypanel.active == true) {
				gamecomplete.currenttimeoflevel -= Time.deltaTime;
			} else {
				print ("game play is not active");
			}
			// timebool makes the time-out call levelfail at most once. A true combool, set by
			// LevelComplete, blocks a time-out after finishing.
			if (gamecomplete.currenttimeoflevel <= 0 && player.instance.combool == false) {
				if (timebool == true) {
					levelfail ();
					print ("time over");
					timebool = false;
				}
			}
		}
	}
	public void CarChange(){
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		print ("close");
		Time.timeScale = 1;
	}
	/// <summary>
	/// The camera switch runs on every call. The delay, sound and panel run only while
	/// player.instance.failbool is true, and it is then cleared, so repeat calls schedule nothing
	/// more.
	/// </summary>
	public void levelfail(){
		mainCam.SetActive (false);
		failcamra.GetComponent<Camera> ().enabled = true;
		isfail = true;
		if (player.instance.failbool == true) {
			// Invoke counts scaled time, so the 3 seconds pass before LevelFailDelay sets
			// timeScale to 0.
			Invoke ("LevelFailDelay",3f);
			GameObject.FindGameObjectWithTag("Player").SetActive (true);
			GetComponent<AudioSource> ().Stop ();
			GetComponent<AudioSource> ().PlayOneShot (LevelFailClip, 1f);
			player.instance.failbool = false;
			print ("hello");
		}
	}
	void LevelFailDelay(){
		GameFailpanel.SetActive (true);
		AdManager.Instance.ShowBanner ();
		AdManager.Instance.ShowUnityAd ();
		// Stops scaled time. The shown places that set it back to 1 are Resume, CarChange,
		// CameraAngles.Start and gamecomplete.Start.
		Time.timeScale = 0;
	}
	public void LevelComplete(){
		
	
		mainCam.SetActive (false);
		completeCam.GetComponent<Camera> ().enabled = true;
		// combool makes the reward, save and physics freeze happen only once per scene load.
		if (player.instance.combool == false) {
			Invoke ("LevelCompleteDelay", 5f);

			GameObject.FindGameObjectWithTag ("completecam").transform.GetChild (0).gameObject.SetActive (true);

			// Coins are given only for reaching or passing the saved level. For example, with
			// saved level 3, finishing level 3 gives 300 coins and saves 3, while replaying level
			// 2 gives nothing.
			if (gamecomplete.currentlevel >= PlayerPrefs.GetInt ("level")) {
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 300);
				print (PlayerPrefs.GetInt ("coins"));
				PlayerPrefs.SetInt ("level", gamecomplete.currentlevel);
				print (PlayerPrefs.GetInt ("level"));
				print ("Level");
			}
			player.instance.combool = true;
			// Making the body kinematic stops physics from moving the vehicle during the 5-second
			// delay.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ().GetComponent<Rigidbody> ().isKinematic = true;
		}
	}

	void LevelCompleteDelay(){

		GameCompletepanel.SetActive (true);
		AdManager.Instance.ShowBanner ();
		AdManager.Instance.ShowUnityAd ();
		Time.timeScale = 0;
	}
	public void mainmenu(){
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		// Loads build index 1; gamecomplete loads index 2 for play.
		SceneManager.LoadScene (1);
	}

	public void Resume(){
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		GamePausepanel.SetActive (false);
		GamePlaypanel.SetActive (true);
		print ("Pause");
		AdManager.Instance.HideBanner ();
		Time.timeScale = 1;
	}
	public void Pause(){
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		GamePausepanel.SetActive (true);
		AdManager.Instance.ShowBanner ();
		AdManager.Instance.ShowUnityAd ();
		Time.timeScale =0;
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			
		}
	}
	public void Replay () {
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		}
	} 
	public void Next () {
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		// gamecomplete.Start reads this static flag and opens level selection instead of the main
		// panel.
		gamecomplete.levleselect = true;
		print ("Next");
		SceneManager.LoadScene (1);
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		}
	} 

	/// <summary>
	/// IndexForCam cycles 0 to 3; for example, 3 goes to 4, which wraps to 0. The public field can
	/// also be set from outside, and a negative value wraps to 3.
	/// </summary>
	public void buttonsArgs(string btnName) {
		if (btnName == "cam") {
			IndexForCam++;
			if (IndexForCam >= 4) {
				IndexForCam = 0;
			} else if (IndexForCam < 0) {
				IndexForCam = 3;
			}
	} }
	public void Buttons (string btn_name)
	{
		if (btn_name == "rateUs") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			print ("RateButton Pressed");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking");
		} 
	}
}
