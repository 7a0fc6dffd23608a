// The two scenes, as the engine would load them from the build: every object that a script looks up
// by tag or has wired in the Inspector, named after the field or tag that it fills, with blank
// placeholder clips and sprites. Level n starts at (40n, 0, 0) facing +z, its finish at (40n, 0, 30)
// and its obstacle at (40n + 10, 0, 15); the town road runs along x = -50: signals at z = 20, 50 and
// 80, the lift at z = 140, pedestrians at z = 170 to 185, and the traffic car crosses it at z = 220.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields can be wired after AddComponent because the engine calls Awake and Start only in Wake,
/// which Engine.Load runs after this builder returns.
/// </summary>
public static class Scenes {

	public static void Menu () {
		var g = Make ("gamecomplete").AddComponent<gamecomplete> ();
		g.audio = g.gameObject.AddComponent<AudioSource> ();
		g.Buttonaudiclip = new AudioClip { name = "Buttonaudiclip" };
		// One two-sprite array fills both fields, so they share it: a change to an element through
		// one field shows through the other.
		g.musicONOff = g.soundONOff = new[] { new Sprite { name = "soundOn" }, new Sprite { name = "soundOff" } };
		g.TruckPrices = new List<int> { 0, 500, 1000 };
		g.moreGameLink = "https://example.com/more-games";
		g.rateUsLink = "https://example.com/rate";
		g.privacyPolicyLink = "https://example.com/privacy";
		// Game.Show looks up the first object named Canvas and lists the active objects under it,
		// so the UI objects must hang below it and it must keep this name.
		var canvas = Make ("Canvas");
		g.ScoreText = Make ("ScoreText", canvas).AddComponent<Text> ();
		g.mainPanel = Make ("mainPanel", canvas);
		g.playButton = Make ("playButton", g.mainPanel);
		// An inactive panel makes every child inactive in hierarchy, so Show leaves them out and
		// the engine wakes none of their scripts until the panel is activated.
		g.TruckSelectionPanel = Make ("TruckSelectionPanel", canvas, active: false);
		g.LeftButton = Make ("LeftButton", g.TruckSelectionPanel);
		g.rightButton = Make ("rightButton", g.TruckSelectionPanel);
		g.playButtonTruck = Make ("playButtonTruck", g.TruckSelectionPanel);
		g.BuyButton = Make ("BuyButton", g.TruckSelectionPanel, active: false);
		g.lockButton1 = Make ("lockButton1", g.TruckSelectionPanel);
		g.lockButton2 = Make ("lockButton2", g.TruckSelectionPanel);
		g.lockButton3 = Make ("lockButton3", g.TruckSelectionPanel);
		g.LevelSelectionPanel = Make ("LevelSelectionPanel", canvas, active: false);
		g.lvls = Make ("lvls", g.LevelSelectionPanel);
		g.Locks = new GameObject [10];
		g.level_Buttons = new Button [10];
		// Slot i holds the button level(i + 1) and its child lock(i + 1); for example, i = 0 gives
		// level1 and lock1, and every button starts non-interactable.
		for (int i = 0; i < 10; i++) {
			var button = Make ("level" + (i + 1), g.lvls);
			g.level_Buttons [i] = button.AddComponent<Button> ();
			g.level_Buttons [i].interactable = false;
			g.Locks [i] = Make ("lock" + (i + 1), button);
		}
		g.settingPanel = Make ("settingPanel", canvas, active: false);
		g.soundBtn = Make ("soundBtn", g.settingPanel);
		g.soundBtn.AddComponent<Image> ();
		g.quitPanel = Make ("quitPanel", canvas, active: false);
		g.notEnoughCoinsPanel = Make ("notEnoughCoinsPanel", canvas, active: false);
		g.LoadingScreenPanel = Make ("LoadingScreenPanel", canvas, active: false);
		// This FillSlider sits under an inactive panel, so it gets no Awake or Start until
		// LoadingScreenPanel is shown, unlike the gameplay bar, which is active from the start.
		var bar = Make ("loadingBar", g.LoadingScreenPanel);
		bar.AddComponent<Image> ();
		bar.AddComponent<FillSlider> ();
		var turntable = Make ("turntable");
		turntable.AddComponent<carRotatio> ();
		g.Trucks = new GameObject [3];
		for (int i = 0; i < 3; i++)
			g.Trucks [i] = Make ("Truck" + i, turntable, active: i == 0);
		// Every parent up to the root is at the origin and unturned, so these world positions are
		// also the wheels' offsets within Truck0.
		var tyres = Make ("tyres", g.Trucks [0]).AddComponent<rottatetyre> ();
		tyres.Backtwheel = Make ("Backtwheel", tyres.gameObject, 0, 0.5f, -1.5f).transform;
		tyres.FrontRightwheel = Make ("FrontRightwheel", tyres.gameObject, 0.9f, 0.5f, 1.5f).transform;
		tyres.FrontLeftwheel = Make ("FrontLeftwheel", tyres.gameObject, -0.9f, 0.5f, 1.5f).transform;
	}

	public static void Gameplay () {
		var gm = Make ("GameManager").AddComponent<GameManager> ();
		gm.audio = gm.gameObject.AddComponent<AudioSource> ();
		gm.Buttonaudiclip = new AudioClip { name = "Buttonaudiclip" };
		gm.LevelCompleteClip = new AudioClip { name = "LevelCompleteClip" };
		gm.LevelFailClip = new AudioClip { name = "LevelFailClip" };
		var canvas = Make ("Canvas");
		gm.GamePlaypanel = Make ("GamePlaypanel", canvas);
		gm.timeText = Make ("timeText", gm.GamePlaypanel).AddComponent<Text> ();
		gm.gearSwitchSlider = Make ("gearSwitchSlider", gm.GamePlaypanel).AddComponent<Slider> ();
		gm.FinishHint = Make ("FinishHint", gm.GamePlaypanel);
		// The objects text and Text differ only in case, and name lookups such as Show match
		// exactly.
		gm.text = Make ("text", canvas, active: false);
		gm.Text = Make ("Text", canvas, active: false);
		gm.CarPurchaseText = Make ("CarPurchaseText", canvas, active: false);
		gm.GamePausepanel = Make ("GamePausepanel", canvas, active: false);
		gm.GameFailpanel = Make ("GameFailpanel", canvas, active: false);
		gm.GameCompletepanel = Make ("GameCompletepanel", canvas, active: false);
		var bar = Make ("loadingBar", canvas);
		bar.AddComponent<Image> ();
		bar.AddComponent<FSlider> ();

		// All three trucks start inactive and tagged Player, and FindGameObjectWithTag returns
		// only active objects, so Drive finds no car until a script activates one.
		gm.players = Make ("players");
		for (int i = 0; i < 3; i++) {
			var car = Make ("truck" + i, gm.players, active: false, tag: "Player");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<RCCCarControllerV2> ();
			// The body spans y 0 to 1.5 above the car; on the road, whose top is y = 0, it does
			// not count as touching, since Contacts needs a strict overlap on every axis.
			Box (car, 2, 1.5f, 4);
			var p = car.AddComponent<player> ();
			// With the car at y = 0, a wheel at y 0.4 with radius 0.5 casts down to y -0.1: it
			// hits the road top at distance 0.4, or a finish pad top at 0.3, which is nearer, so
			// GetGroundHit reports the pad.
			p.fl = Make ("fl", car, -0.9f, 0.4f, 1.5f).AddComponent<WheelCollider> ();
			p.fr = Make ("fr", car, 0.9f, 0.4f, 1.5f).AddComponent<WheelCollider> ();
			p.rl = Make ("rl", car, -0.9f, 0.4f, -1.5f).AddComponent<WheelCollider> ();
			p.rr = Make ("rr", car, 0.9f, 0.4f, -1.5f).AddComponent<WheelCollider> ();
		}
		gm.LevelsLevel = Make ("LevelsLevel");
		gm.positions = Make ("positions");
		for (int n = 1; n <= 10; n++) {
			var level = Make ("Level" + n, gm.LevelsLevel, active: false);
			// For n = 1 the pad spans x 37 to 43, y -0.1 to 0.1 and z 26 to 34; it is solid, so a
			// car overlapping it gets OnCollisionEnter.
			Box (Make ("finish" + n, level, 40 * n, -0.1f, 30, tag: "finish"), 6, 0.2f, 8);
			Box (Make ("obstacles" + n, level, 40 * n + 10, 0, 15, tag: "obstacles"), 2, 2, 2);
			Make ("position" + n, gm.positions, 40 * n, 0, 0);
		}

		gm.mainCam = Make ("mainCam", null, 40, 5, -10);
		gm.mainCam.AddComponent<Camera> ();
		gm.mainCam.AddComponent<CameraAngles> ();
		gm.mainCam.AddComponent<RCCCarCamera> ();
		gm.mainCam.AddComponent<RCCResetScene> ();
		gm.completeCam = Make ("completecam", null, 0, 10, 0, tag: "completecam");
		gm.completeCam.AddComponent<Camera> ();
		gm.completeCam.AddComponent<rotateCam> ();
		Make ("completeEffect", gm.completeCam, active: false);
		var failcam = Make ("failcam", null, 0, 8, -12, tag: "failcam");
		failcam.AddComponent<Camera> ();
		failcam.AddComponent<rotatefail> ();

		// The road spans x -350 to 550, z -100 to 300 and y -1 to 0, so its top is the ground
		// under every level and the town road.
		Box (Make ("road", null, 100, -1, 100), 900, 1, 400);
		var lights = Make ("TrafficLight", null, -56, 0, 15).AddComponent<TrafficLightsControl1> ();
		lights.red = Make ("red", lights.gameObject, active: false);
		lights.yellow = Make ("yellow", lights.gameObject, active: false);
		lights.green = Make ("green", lights.gameObject, active: false);
		// k = 0 gives no suffix; for example, k = 1 makes signalcheck1 at z 50, stop1 at z 56 and
		// TextStop1 at z 53, each tagged as named.
		for (int k = 0; k < 3; k++) {
			string s = k == 0 ? "" : k.ToString ();
			float z = 20 + 30 * k;
			var signal = Make ("signal" + (k + 1));
			Box (Make ("signalcheck" + s, signal, -50, 0, z, tag: "signalcheck" + s), 10, 2, 2, true);
			// A disabled collider is left out of rays and contacts until a script enables it.
			Box (Make ("stop" + s, signal, -50, 0, z + 6, tag: "stop" + s), 10, 2, 2, true).enabled = false;
			Box (Make ("TextStop" + s, signal, -43, 0, z + 3, tag: "TextStop" + s), 2, 2, 6, true).enabled = false;
		}

		var lift = Make ("lift", null, -50, 0, 140);
		lift.AddComponent<Lifter> ();
		lift.AddComponent<Animation> ();
		lift.AddComponent<Animator> ().enabled = false;
		Box (Make ("liftertag", lift, -50, 0, 140, tag: "liftertag"), 6, 2, 2, true);

		gm.pasengerParent = Make ("pasengerParent");
		gm.Peopleprefab = Pedestrian ("Peopleprefab", gm.pasengerParent, -46, 170);
		gm.peopleprefab1 = Pedestrian ("peopleprefab1", gm.pasengerParent, -54, 175);
		Pedestrian ("pedestrian", gm.pasengerParent, -50, 185);

		var traffic = Make ("trafficCar", null, -200, 0, 220);
		traffic.AddComponent<hoMove> ().waypoints = new[] { new Vector3 (-200, 0, 220), new Vector3 (100, 0, 220) };
		traffic.AddComponent<homovecontroller> ();
	}

	/// <summary>
	/// The constructor appends to Engine.objects, so creation order decides what first-match
	/// lookups return. The parent is set before the position, so x, y and z are world coordinates.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged") {
		var o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3 (x, y, z);
		o.SetActive (active);
		return o;
	}

	// A box standing on the object's position.
	static BoxCollider Box (GameObject o, float x, float y, float z, bool trigger = false) {
		var box = o.AddComponent<BoxCollider> ();
		// Raising the center by half the height puts the bottom at the object's y: a height of 2
		// gives center 1 and a span of y 0 to 2.
		box.center = new Vector3 (0, y / 2, 0);
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// With no Rigidbody, a pedestrian's contacts are found only when a box on an object with a
	/// Rigidbody, such as a truck, overlaps it.
	/// </summary>
	static GameObject Pedestrian (string name, GameObject parent, float x, float z) {
		var o = Make (name, parent, x, 0, z);
		o.AddComponent<Move> ();
		o.AddComponent<Animator> ();
		Box (o, 1, 2, 1);
		return o;
	}
}
