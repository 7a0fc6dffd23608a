/*
 * Drives the menu scene and passes the chosen level and truck to the gameplay scene through static
 * fields. Start unlocks level buttons from the saved "level", hides locks on owned trucks and
 * restores the sound setting. It then opens level selection if GameManager.Next set levleselect,
 * and the main panel otherwise. Buttons dispatches UI actions by name: panel navigation, links,
 * sound and buying trucks with saved coins. leftRight cycles the previewed truck, Truckselection
 * stores it in currentTruck, and levelselection stores currentlevel and loads scene 2. Progress
 * lives in the PlayerPrefs keys "level", "coins", "Truck"+index and "sound".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gamecomplete : MonoBehaviour {

	/// <summary>
	/// Entry i stands for level i+1. Start unlocks as many entries as the saved "level" count, so
	/// these arrays need at least that many.
	/// </summary>
	public GameObject[] Locks;
	public Button[] level_Buttons;
	/// <summary>
	/// Static fields survive scene loads, which is how GameManager receives the choice. This value
	/// is 1-based.
	/// </summary>
	public static int currentlevel = 1;
	public static int currentTruck;
	public GameObject playButton,playButtonTruck;
	public GameObject BuyButton;
	public Text ScoreText;
	public GameObject mainPanel;
	public GameObject TruckSelectionPanel;
	public GameObject LevelSelectionPanel;
	public GameObject quitPanel;
	public GameObject settingPanel;
	public GameObject notEnoughCoinsPanel;
	public GameObject LoadingScreenPanel;
	public GameObject soundBtn;
	/// <summary>
	/// GameManager overwrites this in Start for level indices 0 to 9, then counts it down.
	/// </summary>
	public static float currenttimeoflevel = 60f;
	public List<int> TruckPrices;
	public GameObject rightButton,LeftButton;
	public int Truckindex;
	/// <summary>
	/// The saved "sound" value is inverted: 0, the default, means on and 1 means off.
	/// </summary>
	public static bool isSound;
	public AudioSource audio;
	public AudioClip Buttonaudiclip;
	public Sprite[] musicONOff;
	public Sprite[] soundONOff;
	public GameObject lvls;
	public GameObject lockButton1,lockButton2,lockButton3;
	public GameObject[] Trucks;


	public string moreGameLink;
	public string rateUsLink;
	public string privacyPolicyLink;
	public static bool levleselect;
	public static gamecomplete instance;

	// Use this for initialization
	void Start () {

		//level Buttons activation
		for (int i = 0; i < PlayerPrefs.GetInt ("level"); i++) {
			// For example, a saved level of 2 unlocks entries 0 and 1.
			Locks [i].SetActive (false);
			level_Buttons [i].interactable = true;
		}
		Time.timeScale = 1;
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		Truckindex = 0;
		if (PlayerPrefs.GetInt ("Truck1") == 1) {
			lockButton1.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Truck2") == 1) {
			lockButton2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Truck3") == 1) {
			lockButton2.SetActive (false);
		}
		//to set score
		ScoreText.text = PlayerPrefs.GetInt ("coins").ToString ();

		//sound activation
		isSound=(PlayerPrefs.GetInt ("sound", 0) == 0 ? true : false);
		if (isSound) {
			soundBtn.GetComponent<Image> ().sprite = soundONOff [0];
		} else {
			soundBtn.GetComponent<Image> ().sprite = soundONOff [1];
			print ("sound off");
		}		
		// Pausing AudioListener mutes all audio at once, not each source.
		AudioListener.pause = !isSound;

		// Marks the first truck as owned, so leftRight shows the play button for it without a
		// purchase.
		PlayerPrefs.SetInt ("Truck0",1);
		PlayerPrefs.SetInt ("Car0",1);

		// Using <= enables one more child than the loop above, which makes the next level
		// playable. On a first run, level 0 enables child 0. So lvls needs the saved level plus
		// one children.
		for (int i = 0; i <= PlayerPrefs.GetInt ("level"); i++) {
				lvls.transform.GetChild (i).GetComponent<Button> ().interactable = true;
		}
		// The flag is cleared on use, so a later return to this scene opens the main panel.
		if (levleselect == true) {
			levleselect = false;
			mainPanel.SetActive (false);
			TruckSelectionPanel.SetActive (false);

			LevelSelectionPanel.SetActive (true);
			StartCoroutine("crossLoading");
			mainPanel.SetActive (false);
			LevelSelectionPanel.SetActive (true);
			StartCoroutine("crossLoading");
			if (PlayerPrefs.GetInt ("removeads") == 0) {
			}
		} else {
			mainPanel.SetActive (true);
		}
		AdManager.Instance.ShowBanner ();
	}

	public IEnumerator crossLoading () {
		yield return new WaitForSeconds (2f);
	}

	void Update () {
		// Escape only acts on the main panel, where it opens the quit prompt; on other panels it
		// does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (mainPanel.activeSelf == true) {
				mainPanel.SetActive (false);
				quitPanel.SetActive (true);
				if (PlayerPrefs.GetInt ("removeads") == 0) {
				}
			}
		}
	}
	void ActivateTruckSelection () {
		LoadingScreenPanel.SetActive (false);
		TruckSelectionPanel.SetActive (true);
	}
	void ActivateLevelSelection () {
		LoadingScreenPanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
	}

	/// <summary>
	/// Dispatches on the button name; a name that matches no branch does nothing.
	/// </summary>
	public void Buttons (string btn_name) {
		if (btn_name == "play") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			LoadingScreenPanel.SetActive (true);
			LevelSelectionPanel.SetActive (false);
			mainPanel.SetActive (false);


			// The loading panel stays up for 3 s of scaled time; Start has already set timeScale
			// to 1.
			Invoke ("ActivateTruckSelection", 3f);
			if (PlayerPrefs.GetInt ("removeads") == 0) {
			}
		}
		if (btn_name == "back") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			// Moves back one step: main to quit, truck selection to main, level selection to truck
			// selection, and settings to main.
			if (mainPanel.activeSelf == true) {
				mainPanel.SetActive (false);
				quitPanel.SetActive (true);
				AdManager.Instance.ShowUnityAd();
				if (PlayerPrefs.GetInt ("removeads") == 0) {
				}
			} else if (TruckSelectionPanel.activeSelf == true) {
				TruckSelectionPanel.SetActive (false);
				mainPanel.SetActive (true);
				quitPanel.SetActive (false);
			} else if (LevelSelectionPanel.activeSelf == true) {
				LevelSelectionPanel.SetActive (false);
				TruckSelectionPanel.SetActive (true);
				quitPanel.SetActive (false);
				if (PlayerPrefs.GetInt ("removeads") == 0) {
				}
			} else if (settingPanel.activeSelf == true) {
				settingPanel.SetActive (false);
				mainPanel.SetActive (true);
			}
		} else if (btn_name == "setting") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			settingPanel.SetActive (true);
			mainPanel.SetActive (false);
		}
		else if (btn_name == "quitYes") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			Application.Quit ();
		} 
		else if (btn_name == "quitNo") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			quitPanel.SetActive (false);
			mainPanel.SetActive (true);
		}
		else if (btn_name == "Ok") {
			audio.PlayOneShot (Buttonaudiclip, 1f);
			notEnoughCoinsPanel.SetActive (false);
			print ("not enough coins closed");
		} else if (btn_name == "Buy") {
			audio.PlayOneShot (Buttonaudiclip, 1f);
			print ("Buy Button should be active");
			print (Truckindex);
			print (TruckPrices [Truckindex]);

			// For example, 500 coins and a price of 300 leave 200 and save the truck as owned.
			// TruckPrices needs an entry for every index from 0 to 2.
			if (PlayerPrefs.GetInt ("coins") >= TruckPrices [Truckindex]) {
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - TruckPrices [Truckindex]);
				// This ownership key is read again by Start and leftRight.
				PlayerPrefs.SetInt ("Truck"+ Truckindex, 1);
				ScoreText.text = PlayerPrefs.GetInt ("coins").ToString ();

				if (PlayerPrefs.GetInt ("Truck1") == 1) {
					lockButton1.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck2") == 1) {
					lockButton2.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck3") == 1) {
					lockButton2.SetActive (false);
				}
				playButtonTruck.SetActive (true);
				BuyButton.SetActive (false);
			} else {
				notEnoughCoinsPanel.SetActive (true);
				print ("not enough coins pannel");
			}
		}else if (btn_name == "rateUs") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			print ("RateButton Pressed");
			Application.OpenURL(rateUsLink);
		} else if (btn_name == "more") {
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			print ("MoreButton Pressed");
			Application.OpenURL(moreGameLink);
		}else if (btn_name == "privacypolicy"){
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
			print ("MoreButton Pressed");
			Application.OpenURL(privacyPolicyLink);
		} else if (btn_name == "sound"){
			GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 2f);
			// Toggled before saving, so 0 is stored when sound turns on.
			isSound = !isSound;
			if (isSound) {
				PlayerPrefs.SetInt ("sound",0);
				soundBtn.GetComponent<Image> ().sprite = soundONOff [0];
				print ("sound on");
			} else {
				PlayerPrefs.SetInt ("sound",1);
				soundBtn.GetComponent<Image> ().sprite = soundONOff [1];
				print ("sound off");
			}		
			AudioListener.pause = !isSound;
		} 
	}

	public void leveltime (float time){
		currenttimeoflevel = time;
	}
	/// <summary>
	/// level is 1-based, which matches the minus-one that GameManager applies.
	/// </summary>
	public void levelselection (int level) {
		currentlevel = level;
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		LoadingScreenPanel.SetActive (true);
		StartCoroutine ("loadLevel");
		print (currentlevel);
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		}
	}
	public IEnumerator loadLevel(){
		// Build index 2 is the scene where GameManager reads currentlevel and currentTruck.
		SceneManager.LoadScene (2);
		yield return new WaitForSeconds (3f);
		LoadingScreenPanel.SetActive (false);
	}

	public void Truckselection(){
		print (Truckindex);
		audio.PlayOneShot (Buttonaudiclip, 1f);
		// GameManager.Awake uses this value as the child index under players.
		currentTruck = Truckindex;
		GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1f);
		LoadingScreenPanel.SetActive (true);
		Invoke ("ActivateLevelSelection", 3f);
		TruckSelectionPanel.SetActive (false);
		print (currentTruck);
	}

	/// <summary>
	/// Index movement only happens while truck selection is visible, and it wraps within 0 to 2:
	/// right from 2 gives 0, left from 0 gives 2. Otherwise the call just shows the current truck
	/// again and refreshes the buttons.
	/// </summary>
	public void leftRight (string direction){
		notEnoughCoinsPanel.SetActive (false);
		if (TruckSelectionPanel.activeSelf == true) {
			if (direction == "right") {
				audio.PlayOneShot (Buttonaudiclip, 1f);
				Truckindex++;
			} else if (direction == "left") {
				audio.PlayOneShot (Buttonaudiclip, 1f);
				Truckindex--;
			}
			if (Truckindex > 2) {
				Truckindex = 0;
			} else if (Truckindex < 0) {
				Truckindex = 2;
			}
			for (int i = 0; i < Trucks.Length; i++) {
				Trucks [i].SetActive (false);
			}
		}
		Trucks [Truckindex].SetActive (true);
		// An owned truck, with key value 1, shows Play. Any other shows Buy, and the Buy handler
		// uses the same Truckindex.
		if (PlayerPrefs.GetInt ("Truck" + Truckindex) == 1) {
			playButtonTruck.SetActive (true);
			BuyButton.SetActive (false);
		} else {
			BuyButton.SetActive (true);
			playButtonTruck.SetActive (false);
		}
	}
} 
