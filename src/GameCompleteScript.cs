/*
 * Runs when the level-complete panel appears: it requests the next interstitial in a rotation
 * shared with GameFailScript, stops the gameplay audio, unlocks the following level, adds XP and
 * nearly freezes game time. Each button restores Time.timeScale to 1 and leaves through the
 * Loading scene by writing GameConstants.sceneToLoad first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {

	public Text xpText;

	void Start () 
	{

		// While this key holds 1, MainMenuScript.Start skips its own interstitial;
		// LevelSelectionScript resets it to 0.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		PelderixAdSdk.MelrovikAds.destroyBanners();

		// t % 5 picks one of five tags and t + 1 is stored, so t = 7 gives remainder 2, requests
		// "GamePlay1" and stores 8.
		int t = PlayerPrefs.GetInt("Ads");
		if(t%5==0)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("AppLovinTag");
			PelderixAdSdk.MelrovikAds.logScreen("Applovin Interstitial");
			Debug.Log("Applovin Interstitial");
			t++;
			PlayerPrefs.SetInt("Ads",t);
		}
		else if(t%5==1)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay");
			Debug.Log("Admob Interstitial");
			PelderixAdSdk.MelrovikAds.logScreen("Admob Interstitial");
			t++;
			PlayerPrefs.SetInt("Ads",t);
		}
		else if(t%5==2)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay1");
			PelderixAdSdk.MelrovikAds.logScreen("chartboost Interstitial");
			Debug.Log("chartboost Interstitial");
			t++;
			PlayerPrefs.SetInt("Ads",t);
		}
		else if(t%5==3)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay2");
			PelderixAdSdk.MelrovikAds.logScreen("Admob Interstitial");
			Debug.Log("Admob Interstitial");
			t++;
			PlayerPrefs.SetInt("Ads",t);
		}
		else if(t%5==4)
		{
			PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay3");
			PelderixAdSdk.MelrovikAds.logScreen("Heyzap Interstitial");
			Debug.Log("Heyzap Interstitial");
			t++;
			PlayerPrefs.SetInt("Ads",t);
		}

		GameObject.Find("GP").audio.Stop ();
		// Unlocks only when this is the highest level reached: with CurrentLevel 3 and 3 unlocked,
		// 4 > 3 raises it to 4, while replaying level 2 changes nothing. Level 10 unlocks nothing
		// more.
		if (PlayerPrefs.GetInt ("CurrentLevel") < 10 && PlayerPrefs.GetInt ("CurrentLevel")+1 > PlayerPrefs.GetInt ("Levels Unlocked")) {
			PlayerPrefs.SetInt ("Levels Unlocked", PlayerPrefs.GetInt ("Levels Unlocked",1) + 1);
		}

		PelderixAdSdk.MelrovikAds.logScreen ("Level "+Application.loadedLevel+" Complete");

		PlayerPrefs.SetInt ("XP",PlayerPrefs.GetInt ("XP")+1000);
		// "n0" drops decimals and adds group separators for the current culture, so 12000 shows as
		// 12,000 in English.
		xpText.text = PlayerPrefs.GetInt("XP",0).ToString("n0");

		Time.timeScale = 0.000001f;

	}

	public void NextButtonClick()
	{

		transform.root.audio.Play();
		GameConstants.wasInGamePlay = true;
		Time.timeScale = 1;
		// Levels end at 10, so from there the button returns to level selection instead of
		// building a "Level11" scene name.
		if (PlayerPrefs.GetInt ("CurrentLevel") < 10) {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel") + 1);
		}
		else
		{
			Application.LoadLevel("LevelSelectionScene");
			return;
		}
		PelderixAdSdk.MelrovikAds.logScreen ("Next Level Button Click");
		GameConstants.sceneToLoad = "Level"+ PlayerPrefs.GetInt ("CurrentLevel");
		Application.LoadLevel ("Loading");
	}

	public void MainMenuButtonClick()
	{

		Time.timeScale = 1;
		transform.root.audio.Play();
		PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay2");
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("Loading");
	}

	public void RestartButtonClick()
	{
		GamePlayScript.isRestartButtonClicked = true;
		Time.timeScale = 1;
		PelderixAdSdk.MelrovikAds.logScreen("Level "+Application.loadedLevel+" Restart");
		transform.root.audio.Play();
		GameConstants.sceneToLoad = Application.loadedLevelName;
		Application.LoadLevel ("Loading");
	}
}
