// Stands in for the ad service: it shows no ad and logs each request. A rewarded video counts as
// watched at once and hands its reward on.
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();

	public void showBanner () {
		Debug.Log ("Ad: banner");
	}//showBanner()

	public void hideBanner () {
		Debug.Log ("Ad: hide banner");
	}//hideBanner()

	public void ShowInterstitail () {
		Debug.Log ("Ad: interstitial");
	}//ShowInterstitail()

	public void showUnityAdmob () {
		Debug.Log ("Ad: video");
	}//showUnityAdmob()

	/// <summary>
	/// The caller's flag says what the video was for: a revive in a level, or 500 points in the menu.
	/// </summary>
	public void ShowRewardBasedVideo () {
		Debug.Log ("Ad: rewarded video, watched");
		if (SceneConrtoller.revivevideo) {
			SceneConrtoller.revivevideo = false;
			SceneConrtoller.revive = true;
			SceneConrtoller.instance.LevelRevivedDone ();
		}//if
		if (MainMenuScript.reward) {
			MainMenuScript.reward = false;
			PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") + 500);
		}//if
	}//ShowRewardBasedVideo()
}//Class
