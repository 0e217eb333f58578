/*
 * Handles a failed run like the level-complete panel: it advances the same interstitial rotation,
 * stops gameplay audio, freezes the "Pickup Truck" rigidbody and slows time nearly to a stop. Both
 * buttons undo the freeze and the time scale before leaving through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {

	void Start () 
	{
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		PelderixAdSdk.MelrovikAds.destroyBanners ();

		// Same rotation on the same "Ads" counter as GameCompleteScript, so fails and completions
		// step through one shared cycle of five tags.
		int t = PlayerPrefs.GetInt ("Ads");
		if (t % 5 == 0) {
			PelderixAdSdk.MelrovikAds.getInterestitial ("AppLovinTag");
			PelderixAdSdk.MelrovikAds.logScreen ("Applovin Interstitial");
			Debug.Log ("Applovin Interstitial");
			t++;
			PlayerPrefs.SetInt ("Ads", t);
		} else if (t % 5 == 1) {
			PelderixAdSdk.MelrovikAds.getInterestitial ("GamePlay");
			Debug.Log ("Admob Interstitial");
			PelderixAdSdk.MelrovikAds.logScreen ("Admob Interstitial");
			t++;
			PlayerPrefs.SetInt ("Ads", t);
		} else if (t % 5 == 2) {
			PelderixAdSdk.MelrovikAds.getInterestitial ("GamePlay1");
			PelderixAdSdk.MelrovikAds.logScreen ("chartboost Interstitial");
			Debug.Log ("chartboost Interstitial");
			t++;
			PlayerPrefs.SetInt ("Ads", t);
		} else if (t % 5 == 3) {
			PelderixAdSdk.MelrovikAds.getInterestitial ("GamePlay2");
			PelderixAdSdk.MelrovikAds.logScreen ("Admob Interstitial");
			Debug.Log ("Admob Interstitial");
			t++;
			PlayerPrefs.SetInt ("Ads", t);
		} else if (t % 5 == 4) {
			PelderixAdSdk.MelrovikAds.getInterestitial ("GamePlay3");
			PelderixAdSdk.MelrovikAds.logScreen ("Heyzap Interstitial");
			Debug.Log ("Heyzap Interstitial");
			t++;
			PlayerPrefs.SetInt ("Ads", t);
		}


		GameObject.Find ("GP").audio.Stop ();

		PelderixAdSdk.MelrovikAds.logScreen ("Level "+Application.loadedLevel+" failed");

		// Kinematic stops physics from moving the truck while the panel is up; both handlers set
		// it back to false before leaving.
		GameObject.Find ("Pickup Truck").rigidbody.isKinematic = true;

		Time.timeScale = 0.00001f;

	}

	public void MainMenuButtonClick()
	{
		GameObject.Find ("Pickup Truck").rigidbody.isKinematic = false;

		Time.timeScale = 1;
		PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay2");
		transform.root.audio.Play();
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("Loading");
	}

	public void RestartButtonClick()
	{

		GameObject.Find ("Pickup Truck").rigidbody.isKinematic = false;

		// The static flag survives the scene load, letting GamePlayScript.Start skip the intro on
		// the reloaded level.
		GamePlayScript.isRestartButtonClicked = true;
		Time.timeScale = 1;
		PelderixAdSdk.MelrovikAds.logScreen("Level "+Application.loadedLevel+" Failed Restart");
		transform.root.audio.Play();
		GameConstants.sceneToLoad = Application.loadedLevelName;
		Application.LoadLevel ("Loading");
	}
}
