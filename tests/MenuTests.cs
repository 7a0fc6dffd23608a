/*
 * Holds the shared test base and checks the menu: panels, the truck showroom, buying, truck and
 * level choice, sound, links and loading bars. Played swaps the console writer and builds a fresh
 * Game per test. Run feeds commands in order, Printed counts printed lines, Play picks the current
 * truck and a level, and Clear drives to a level's finish and waits out the completion delay.
 * Parallel runs are turned off because the console writer and statics such as Engine,
 * AudioListener and GameManager.instance are shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the example's game through its commands, with what the game prints kept in printed.</summary>
public abstract class Played {
	/// <summary>
	/// Every line the game writes to the console during a test lands here.
	/// </summary>
	protected readonly StringWriter printed = new StringWriter ();
	protected readonly Game game;

	protected Played () {
		// Console.SetOut affects the whole process, so each new test instance takes over the
		// output.
		Console.SetOut (printed);
		game = new Game ();
	}

	/// <summary>Runs the commands; returns what the last one showed.</summary>
	protected string Run (params string[] commands) {
		// Earlier commands' output is thrown away, and no commands give null.
		string shown = null;
		foreach (string command in commands)
			shown = game.Command (command);
		return shown;
	}

	/// <summary>
	/// Only whole lines count, compared after trimming trailing whitespace such as a '\r' left by a
	/// Windows newline.
	/// </summary>
	protected int Printed (string line) => printed.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);

	/// <summary>Chooses the truck in the showroom and starts a level, as from the menu.</summary>
	protected void Play (int level) => Run ("Truckselection", "levelselection " + level, "wait 0.02");

	/// <summary>
	/// Level n's finish sits at (40n, 30); 5.1 s covers the completion delay, whose panel appears
	/// between 4.9 and 5.1 s.
	/// </summary>
	protected void Clear (int level) => Run ($"drive {40 * level} 30", "wait 5.1");
}

public class MenuTests : Played {

	[Fact]
	public void OpeningShowsTheMainPanel_AndAfterNextTheLevelsClearedWithSoundAsSaved () {
		// A fresh game shows 0 coins on the main panel.
		Assert.Contains ("| ScoreText=\"0\" mainPanel playButton |", Run ("show"));
		Run ("Buttons sound");
		Play (1);
		Clear (1);
		string shown = Run ("Next", "show");
		// After level 1 pays 300, Next opens level selection with level 2 open, level 3 locked,
		// and the sound still off as toggled before.
		Assert.Contains ("ScoreText=\"300\" LevelSelectionPanel lvls level1 level2 lock2", shown);
		Assert.DoesNotContain ("mainPanel", shown);
		Assert.Contains ("interactable=True", Run ("show level2"));
		Assert.Contains ("interactable=False", Run ("show level3"));
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void PanelsOpenAndGoBack_AndTheQuitDialogQuits () {
		Assert.Contains ("LoadingScreenPanel loadingBar", Run ("Buttons play", "show"));
		// The loading panel is still up at 2.9 s and gives way to truck selection by 3.1 s.
		Assert.Contains ("LoadingScreenPanel", Run ("wait 2.9", "show"));
		Assert.Contains ("| ScoreText=\"0\" TruckSelectionPanel", Run ("wait 0.2", "show"));
		Assert.Contains ("| ScoreText=\"0\" mainPanel playButton |", Run ("Buttons back", "show"));
		Assert.Contains ("| ScoreText=\"0\" settingPanel soundBtn |", Run ("Buttons setting", "show"));
		Assert.Contains ("| ScoreText=\"0\" mainPanel playButton |", Run ("Buttons back", "show"));
		Assert.Contains ("| ScoreText=\"0\" quitPanel |", Run ("key Escape", "show"));
		Assert.Contains ("| ScoreText=\"0\" mainPanel playButton |", Run ("Buttons quitNo", "show"));
		// Back on the main panel opens the quit dialog, as Escape does, and quitYes sets
		// Engine.quit.
		Assert.Contains ("| ScoreText=\"0\" quitPanel |", Run ("Buttons back", "show"));
		Run ("Buttons quitYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ShowroomWalksTheTrucksBothWaysWithWrap () {
		// The showroom starts on truck 0, which shows Play; trucks 1 and 2 show Buy. Moving right
		// wraps from 2 to 0, and left from 0 wraps to 2, with exactly one of Truck0 to Truck2
		// active.
		Run ("Buttons play", "wait 3.1");
		(string move, int truck, string button, string hidden)[] steps = {
			("right", 1, "BuyButton", "playButtonTruck"), ("right", 2, "BuyButton", "playButtonTruck"),
			("right", 0, "playButtonTruck", "BuyButton"), ("left", 2, "BuyButton", "playButtonTruck") };
		foreach (var (move, truck, button, hidden) in steps) {
			string shown = Run ("leftRight " + move, "show");
			Assert.Contains (button, shown);
			Assert.DoesNotContain (hidden, shown);
			for (int t = 0; t < 3; t++)
				Assert.StartsWith ($"Truck{t} {(t == truck ? "active" : "inactive")}", Run ("show Truck" + t));
		}
	}

	[Fact]
	public void BuyingPaysWithEnoughCoins_AndElseOpensNotEnoughCoins () {
		Run ("Buttons play", "wait 3.1", "leftRight right");
		// With 0 coins, buying truck 1 opens the not-enough-coins panel, and Ok closes it.
		Assert.Contains ("notEnoughCoinsPanel", Run ("Buttons Buy", "show"));
		Assert.DoesNotContain ("notEnoughCoinsPanel", Run ("Buttons Ok", "show"));
		Run ("leftRight left");
		Play (1);
		Clear (1);
		Run ("Next");
		Play (2);
		Clear (2);
		Run ("mainmenu", "Buttons play", "wait 3.1", "leftRight right");
		// Two clears give 600 coins and buying truck 1 leaves 100, so it costs 500; the purchase
		// is saved as Truck1=1 and Play replaces Buy.
		string shown = Run ("Buttons Buy", "show");
		Assert.Contains ("ScoreText=\"100\"", shown);
		Assert.Contains ("playButtonTruck", shown);
		Assert.DoesNotContain ("BuyButton", shown);
		Assert.Contains ("coins=100 level=2 Truck1=1", shown);
	}

	[Fact]
	public void TruckChoiceOpensLevelSelection_AndTheChosenTruckDrives () {
		// One step left from truck 0 wraps to truck 2, which then drives in level 1.
		Run ("Buttons play", "wait 3.1", "leftRight left", "Truckselection");
		Assert.Contains ("LoadingScreenPanel", Run ("show"));
		Assert.Contains ("LevelSelectionPanel", Run ("wait 3.1", "show"));
		Assert.Contains ("TruckSelectionPanel", Run ("Buttons back", "show"));
		Run ("levelselection 1", "wait 0.02");
		Assert.StartsWith ("truck2 active (40.0, 0.0, 0.0)", Run ("show truck2"));
	}

	[Fact]
	public void LevelChoiceLoadsTheGameAtThatLevel_AndLeveltimeSetsTheTime () {
		// leveltime writes the static gamecomplete.currenttimeoflevel directly.
		Run ("leveltime 50");
		Assert.Equal (50, gamecomplete.currenttimeoflevel);
		Run ("levelselection 3");
		Assert.StartsWith ("scene 2", Run ("show"));
		Assert.StartsWith ("Level3 active", Run ("show Level3"));
		Assert.StartsWith ("Level1 inactive", Run ("show Level1"));
	}

	[Fact]
	public void SoundButtonTogglesAndSaves () {
		// Each press flips the saved sound value, AudioListener.pause and the button's sprite.
		Assert.Contains ("sound=1", Run ("Buttons sound", "show"));
		Assert.True (AudioListener.pause);
		Assert.Equal ("soundOff", Engine.objects.First (o => o.name == "soundBtn").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.Contains ("sound=0", Run ("Buttons sound", "show"));
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void LinksOpenTheirAddresses () {
		Run ("Buttons rateUs", "Buttons more", "Buttons privacypolicy");
		Play (1);
		Run ("Buttons rateUs");
		// Each of the three menu links and the in-game rate link is opened exactly once.
		foreach (string address in new[] { "https://example.com/rate", "https://example.com/more-games", "https://example.com/privacy", "https://play.google.com/store/apps/details?id=com.example.carparking" })
			Assert.Equal (1, Printed ("open " + address));
	}

	[Fact]
	public void LoadingBarsFillInTwoSeconds_AndTheShowroomTurns () {
		string turntable = Run ("show turntable"), wheel = Run ("show Backtwheel");
		// The bar is half full after 1 s and full after 2.1 s, while the turntable and back wheel
		// move during loading.
		Assert.Contains ("fillAmount=0.50", Run ("Buttons play", "wait 1", "show loadingBar"));
		Assert.NotEqual (turntable, Run ("show turntable"));
		Assert.NotEqual (wheel, Run ("show Backtwheel"));
		Assert.Contains ("fillAmount=1.00", Run ("wait 1.1", "show loadingBar"));
		Play (1);
		// Play's 0.02 s plus 0.98 is 1 s, so the in-game bar fills at the same rate.
		Assert.Contains ("fillAmount=0.50", Run ("wait 0.98", "show loadingBar"));
	}
}
