// Stand-in for the ad service (AdsManager). Not rebuilt: it shows no ad and gives no reward; it
// prints what was asked of it.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();

	public void ShowInterstitial () {
		Debug.Log ("AdsManager: interstitial asked; no ad shown");
	}

	public void ShowRewardBasedVideo () {
		Debug.Log ("AdsManager: rewarded video asked; no ad shown, no reward given");
	}
}
