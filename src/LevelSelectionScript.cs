/*
 * Builds the level selection screen: it reads how many levels are unlocked, reveals the matching
 * buttons and slides them into three rows. Picking an unlocked level copies that level's settings
 * from four parallel tables into PlayerPrefs and loads it through the Loading scene.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

	/// <summary>
	/// Four parallel tables indexed by level minus one, each with exactly ten entries for levels 1
	/// to 10.
	/// </summary>
	string[] missionObjectives = { 	"Pick up Cop and drop him at Police Station",
									"Pick up Cops and drop them at Police Station",
									"Pick up Cops and drop them at Coffee Shop",
									"Some Criminals broke into the bank, take the Cops there",
									"Pick up Cop and take him to the Hospital",
									"Pick up Cops and drop them at Police Station",
									"Pick up Cops and drop them at Crime Scene",
									"Pick up Cops and drop them at Police Station",
									"Pick up Cops and drop them at Accident Scene",
									"Pick up Cops and drop them at Police Station" };
	int[] busStops = { 	1,
						1,
						2,
						1,
						1,
						3,
						1,
						4,
						2,
						5 };

	int[] passengers = {1,
						2,
						4,
						3,
						1,
						6,
						3,
						7,
						5,
						11};

	int[] time = {300,
						300,
						320,
						320,
						280,
						205,
						220,
						220,
						210,
						280};

	int totalUnlockedLevels;

	public GameObject watchAdsButton;
	public Transform objectiveDialogs;

	int selectedLevel;



	void Start () 
	{

		// Clearing this flag lets the next MainMenuScript.Start show its interstitial.
		PlayerPrefs.SetInt ("ChartBoastPart", 0);

		totalUnlockedLevels = PlayerPrefs.GetInt ("Levels Unlocked", 1);

		CheckUnlockedLevels();
		ButtonsAnimation();

		PelderixAdSdk.MelrovikAds.logScreen ("Level Selection Scene");

	}

	
	void Update () {

	}

	void CheckUnlockedLevels()
	{
		Transform levels = transform.FindChild("Levels");
		for(int i=1 ; i<10; i++)
		{
			// Child i is the button for level i + 1; with 3 unlocked, children 1 and 2 have their
			// first child hidden, and child 0, level 1, is never touched.
			if( i < totalUnlockedLevels)
			{
				levels.GetChild(i).GetChild(0).gameObject.SetActive(false);
			}
		}
	}

	void ButtonsAnimation()
	{
		Transform levels = transform.FindChild("Levels");
		for(int i=0 ; i<10; i++)
		{
			float yValue = 144;
			// Children 0–3, 4–7 and 8–9 move to local y 144, -23 and -185, forming three rows over
			// 0.4 seconds.
			if(i <= 3)
			{
				yValue = 144;
			}
			else if(i <= 7)
			{
				yValue = -23;
			}
			else
			{
				yValue = -185;
			}
			iTween.MoveTo(levels.GetChild(i).gameObject,iTween.Hash("y",yValue,"time",0.4f,"islocal",true));
		}
	}


	public void WatchAdButtonClick()
	{
	}

	public void BackButtonClick()
	{
		audio.Play();
		Application.LoadLevel("MainMenu");
	}

	public void LevelButtonClick(int levelNum)
	{

		audio.Play();

		// A locked level only plays the click sound and is otherwise ignored.
		if (levelNum > totalUnlockedLevels) {
			return;		
		}

		selectedLevel = levelNum;
		PlayerPrefs.SetInt("CurrentLevel",levelNum);
		GetLevelData();
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GameConstants.sceneToLoad = "Level"+levelNum;
		Application.LoadLevel("Loading");
	}

	public void GetLevelData()
	{
		// Reads CurrentLevel back, defaulting to 1, so it also works when called on its own; level
		// 6 yields 3 stops, 6 passengers and time 205. A level outside 1–10 throws
		// IndexOutOfRangeException.
		selectedLevel = PlayerPrefs.GetInt("CurrentLevel",1);
		PlayerPrefs.SetInt("CurrentLevel",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}

	
	public void incentivizeUsers()
		
	{

	}

	void OnApplicationPause (bool pause) 
	{
		PelderixAdSdk.MelrovikAds.onApplicationPause (pause);
	}
	void OnApplicationResume () 
	{
		PelderixAdSdk.MelrovikAds.onApplicationResume ();
	}
	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		PelderixAdSdk.MelrovikAds.onApplicationQuit ();
	}

}
