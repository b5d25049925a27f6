// Stand-in for the ad service (not the service): it shows no ad and only logs that one was asked for.
using UnityEngine;

public class AdNetwork {
	public static void showChartboost () {
		Debug.Log ("AdNetwork: interstitial asked for (Chartboost)");
	}

	public static void showAdMobInterstitial () {
		Debug.Log ("AdNetwork: interstitial asked for (AdMob)");
	}
}
