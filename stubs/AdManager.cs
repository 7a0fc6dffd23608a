// Stand-in for the ad service (not rebuilt): each call prints one line of what was asked.
using System;

public class AdManager {
	public static readonly AdManager Instance = new AdManager ();

	public void ShowBanner () {
		Console.WriteLine ("ad: show banner");
	}
	public void HideBanner () {
		Console.WriteLine ("ad: hide banner");
	}
	public void ShowUnityAd () {
		Console.WriteLine ("ad: show interstitial");
	}
}
