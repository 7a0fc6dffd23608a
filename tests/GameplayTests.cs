/*
 * Drives levels of the game through text commands and checks what each step shows and prints:
 * start positions and timer text, the countdown, completion, payouts, failures, pausing, traffic
 * lights, signals, the lift, pedestrians, a traffic car, camera views and reload. Each test gets a
 * fresh Game from Played, starts with Play, then chains commands through Run and reads positions,
 * component fields and panel names from the string that the last "show" returns. Printed counts
 * whole console lines, so a count of 1 checks that an event fired exactly once.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Played {

	[Fact]
	public void LevelStartsWithTheTruckAtItsStartAndItsTime () {
		Play (1);
		// Level 1 starts truck0 at x=40 facing +z, and level 10 below starts it at x=400, the same
		// 40-per-level spacing Clear uses for the finish.
		Assert.StartsWith ("truck0 active (40.0, 0.0, 0.0) (0.0, 0.0, 1.0)", Run ("show truck0"));
		// Level 1 allows 80 s, shown as 01:20; level 10 shows 00:35.
		Assert.Contains ("timeText=\"01:20\"", Run ("show"));
		Assert.StartsWith ("Level1 active", Run ("show Level1"));
		Assert.Contains ("Camera enabled=False", Run ("show failcam"));
		Assert.Contains ("Camera enabled=False", Run ("show completecam"));
		Assert.Equal (1, Printed ("ad: hide banner"));
		// Going back to the menu before the second Play checks that a later level brings its own
		// start point and time.
		Run ("mainmenu");
		Play (10);
		Assert.StartsWith ("truck0 active (400.0, 0.0, 0.0)", Run ("show truck0"));
		Assert.Contains ("timeText=\"00:35\"", Run ("show"));
	}

	[Fact]
	public void TimerCountsDownAndFailsOnceAtZero_EvenAfterAnObstacle_ButNotOnceFinished () {
		Play (10);
		// 35 s minus about 0.52 s reads 00:34, so part-seconds are dropped rather than rounded.
		Assert.Contains ("timeText=\"00:34\"", Run ("wait 0.5", "show"));
		// The waits reach 33.5 s, the drive hits level 10's obstacle (the same +10, 15 offset as
		// in the obstacle test), and 3.5 s more crosses 35 s; the single "time over", "hello" and
		// interstitial lines show only one failure runs.
		Run ("wait 32.5", "drive 410 15", "wait 3.5");
		Assert.Equal (1, Printed ("time over"));
		Assert.Equal (1, Printed ("hello"));
		Assert.Equal (1, Printed ("ad: show interstitial"));
		Assert.Contains ("GameFailpanel", Run ("show"));
		// After Replay the finish is reached at about 31 s, and the 5.1 s wait runs past 35 s;
		// "time over" staying at 1 shows a finished level does not time out.
		Run ("Replay", "wait 31", "drive 400 30", "wait 5.1");
		Assert.Equal (1, Printed ("time over"));
		Assert.Contains ("GameCompletepanel", Run ("show"));
	}

	[Fact]
	public void FinishOnAllFourWheelsCompletesTheLevel () {
		Play (1);
		// (40, 30) is level 1's finish, where completion turns on its camera, makes the truck
		// kinematic and pays 300 coins.
		string camera = Run ("drive 40 30", "show completecam");
		Assert.Contains ("Camera enabled=True", camera);
		Assert.Contains ("isKinematic=True", Run ("show truck0"));
		Assert.StartsWith ("completeEffect active", Run ("show completeEffect"));
		Assert.Contains ("coins=300 level=1", Run ("show"));
		// The completion camera moves for 4.9 s, and the panel with timeScale 0 appears only by
		// 5.1 s, the delay Clear waits out.
		Assert.NotEqual (camera, Run ("wait 4.9", "show completecam"));
		Assert.StartsWith ("scene 2 timeScale 0 |", Run ("wait 0.2", "show"));
		Assert.Contains ("GameCompletepanel", Run ("show"));
	}

	[Fact]
	public void OnlyTheFirstClearOfTheNewestLevelPays_AndAReplayClearedInItsLastSecondsStaysComplete () {
		Play (1);
		Clear (1);
		Run ("Next");
		Play (2);
		Clear (2);
		Run ("Next");
		Play (1);
		// Clears of levels 1 and 2 pay 300 each for 600, and replaying level 1 adds nothing. The
		// replay reaches its finish at about 76 s of 80, so the 5.1 s completion delay ends past
		// the limit without a "time over".
		Run ("wait 76");
		Clear (1);
		Assert.Contains ("coins=600 level=2", Run ("show"));
		Assert.Contains ("GameCompletepanel", Run ("show"));
		Assert.Equal (0, Printed ("time over"));
	}

	[Fact]
	public void ObstacleHitFailsWithTheFailCameraOnTheFrozenCar () {
		Play (1);
		string camera = Run ("drive 50 15", "show failcam");
		Assert.Contains ("Camera enabled=True", camera);
		Assert.Contains ("clip=LevelFailClip", Run ("show GameManager"));
		// About 0.02 s after the hit, the truck's rigidbody is frozen in both position and
		// rotation.
		Assert.Contains ("constraints=FreezePosition, FreezeRotation", Run ("wait 0.02", "show truck0"));
		Assert.NotEqual (camera, Run ("wait 2.9", "show failcam"));
		Assert.DoesNotContain ("GameFailpanel", Run ("show"));
		// The fail panel is held back while the fail camera moves, appearing between 2.9 and 3.1 s
		// with the game paused.
		Assert.StartsWith ("scene 2 timeScale 0 |", Run ("wait 0.2", "show"));
		Assert.Contains ("GameFailpanel", Run ("show"));
		Assert.Equal (1, Printed ("hello"));
	}

	[Fact]
	public void PauseResumeReplayMainMenuCarChangeAndCamButton () {
		Play (1);
		// Pausing sets timeScale 0, so the 01:19 text then holds through a one-second wait;
		// CarChange sets timeScale back to 1.
		Assert.StartsWith ("scene 2 timeScale 0 | GamePlaypanel timeText=\"01:19\" gearSwitchSlider FinishHint GamePausepanel", Run ("Pause", "show"));
		Assert.Contains ("timeText=\"01:19\"", Run ("wait 1", "show"));
		Assert.StartsWith ("scene 2 timeScale 1", Run ("CarChange", "show"));
		Assert.DoesNotContain ("GamePausepanel", Run ("Pause", "Resume", "show"));
		Assert.StartsWith ("scene 2 timeScale 1", Run ("show"));
		Assert.StartsWith ("truck0 active (40.0, 0.0, 0.0)", Run ("drive 40 10", "Replay", "show truck0"));
		// Four presses of the cam button step IndexForCam 1, 2, 3 and wrap to 0.
		foreach (int index in new[] { 1, 2, 3, 0 }) {
			Run ("buttonsArgs cam");
			Assert.Equal (index, GameManager.instance.IndexForCam);
		}
		Assert.Contains ("| ScoreText=\"0\" mainPanel playButton |", Run ("mainmenu", "show"));
	}

	[Fact]
	public void TrafficLightCyclesRedYellowGreen () {
		Play (1);
		string[] lamps = { "red", "yellow", "green" };
		(string lit, string wait)[] steps = { ("red", "wait 4.9"), ("yellow", "wait 3.4"), ("green", "wait 6.4"), ("red", "wait 0.1") };
		Run ("wait 0.1");
		foreach (var (lit, wait) in steps) {
			foreach (string lamp in lamps)
				Assert.StartsWith (lamp + (lamp == lit ? " active" : " inactive"), Run ("show " + lamp));
			Run (wait, "wait 0.1");
		}
	}

	[Fact]
	public void FirstSignalOnGreen_ArmsWithoutWarning_AndTheStopLinePassesAndRearms () {
		Play (1);
		// The lamp here is green, so the warning Text stays hidden while signalcheck turns off and
		// the stop line and its text turn on; driving on to z=24 reverses that without failing.
		Run ("drive -50 0", "drive -50 17.1");
		Assert.StartsWith ("green active", Run ("show green"));
		Assert.StartsWith ("Text inactive", Run ("show Text"));
		Assert.Contains ("enabled=False", Run ("show signalcheck"));
		Assert.Contains ("enabled=True", Run ("show stop"));
		Assert.Contains ("enabled=True", Run ("show TextStop"));
		Run ("drive -50 24");
		Assert.Contains ("enabled=True", Run ("show signalcheck"));
		Assert.Contains ("enabled=False", Run ("show stop"));
		Assert.Contains ("enabled=False", Run ("show TextStop"));
		Assert.Contains ("Camera enabled=False", Run ("show failcam"));
	}

	[Fact]
	public void SecondSignalsSideExitRearmsWithoutFailing () {
		Play (1);
		// Entering at z=49.5 turns signalcheck1 off; leaving sideways to x=-40 turns it back on
		// and hides TextStop1 without a failure.
		Run ("drive -50 47", "drive -50 49.5");
		Assert.Contains ("enabled=False", Run ("show signalcheck1"));
		Run ("drive -40 49.5");
		Assert.Contains ("enabled=False", Run ("show TextStop1"));
		Assert.Contains ("enabled=True", Run ("show signalcheck1"));
		Assert.Contains ("Camera enabled=False", Run ("show failcam"));
	}

	[Fact]
	public void ThirdSignalOnRed_WarnsAndTheStopLineFails () {
		Play (1);
		// The 3.4 s wait between the two drives finds the third signal on red, so the warning
		// shows and crossing to z=84 fails.
		Run ("drive -50 77", "wait 3.4", "drive -50 77.1");
		Assert.StartsWith ("red active", Run ("show red"));
		Assert.StartsWith ("Text active", Run ("show Text"));
		Run ("drive -50 84");
		Assert.Contains ("Camera enabled=True", Run ("show failcam"));
		Assert.Equal (1, Printed ("hello"));
	}

	[Fact]
	public void LiftShowsThePurchaseTextAndPlaysFiveSecondsLater () {
		Play (1);
		Assert.DoesNotContain ("CarPurchaseText", Run ("drive -50 125", "show"));
		// The purchase text appears between z=125 and z=131; the lift's Animator switches on at
		// z=139.
		Assert.Contains ("CarPurchaseText", Run ("drive -50 131", "show"));
		Assert.Contains ("isPlaying=False | Animator enabled=False", Run ("show lift"));
		Assert.Contains ("Animator enabled=True", Run ("drive -50 139", "show lift"));
		// The lift's animation starts between 4 and 4.3 s of waiting after the truck reaches
		// z=139.
		Assert.Contains ("isPlaying=False", Run ("wait 4", "show lift"));
		Assert.Contains ("isPlaying=True", Run ("wait 0.3", "show lift"));
	}

	[Fact]
	public void PedestriansFaceTheCarAndWalk_AndAreRemovedWhenHit () {
		Play (1);
		Assert.Contains ("Walk=False", Run ("wait 0.02", "show Peopleprefab"));
		// Near the truck, Peopleprefab faces -z toward it and both pedestrians walk; driving
		// through z=168 removes the one hit.
		Run ("drive -46 160", "animpeople true");
		Assert.StartsWith ("Peopleprefab active (-46.0, 0.0, 170.0) (0.0, 0.0, -1.0)", Run ("show Peopleprefab"));
		Assert.Contains ("Walk=True", Run ("show Peopleprefab"));
		Assert.Contains ("Walk=True", Run ("show peopleprefab1"));
		Assert.Equal ("Peopleprefab not found", Run ("drive -46 168", "show Peopleprefab"));
	}

	[Fact]
	public void TrafficCarHaltsWhileTheCarIsNearAhead_AndGoesOnPastTwenty () {
		Play (1);
		// With the truck alongside at (-40, 220), the traffic car stays at (-60, 0, 220) across a
		// further 2 s, and moves again once the truck is at z=250.
		Run ("drive -40 220", "wait 6");
		string halted = Run ("show trafficCar");
		Assert.StartsWith ("trafficCar active (-60.0, 0.0, 220.0)", halted);
		Assert.Equal (halted, Run ("wait 2", "show trafficCar"));
		Run ("drive -40 250", "wait 1");
		Assert.NotEqual (halted, Run ("show trafficCar"));
	}

	[Fact]
	public void CamSwitchingCyclesBackFrontLeftRightThenTheCarCamera () {
		Play (1);
		// Back, front, left and right views around the truck at (40, 0, 0), each taken 4 s after a
		// press with the car camera off; a fifth press turns the car camera back on.
		string[] places = { "(40.0, 8.0, -10.0)", "(40.0, 6.0, 10.0)", "(31.0, 5.0, 0.0)", "(49.0, 5.0, 0.0)" };
		foreach (string place in places) {
			string shown = Run ("CamSwitching", "wait 4", "show mainCam");
			Assert.StartsWith ("mainCam active " + place, shown);
			Assert.Contains ("RCCCarCamera enabled=False", shown);
		}
		Assert.Contains ("RCCCarCamera enabled=True", Run ("CamSwitching", "show mainCam"));
	}

	[Fact]
	public void KeyRReloadsTheScene () {
		Play (1);
		// After moving the truck, R puts it back at the level start in scene 2.
		Run ("drive 40 10", "key R");
		Assert.StartsWith ("truck0 active (40.0, 0.0, 0.0)", Run ("show truck0"));
		Assert.StartsWith ("scene 2", Run ("show"));
	}
}
