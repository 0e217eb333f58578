/*
 * Drives a level from entry to its result screens: level data in PlayerPrefs, unlocking, the intro
 * timeline and its skip, the interstitial ad rotation, the truck hold, restarts and traffic
 * pausing. Each test enters through Enter, which clicks Start and the level button, and opens a
 * result screen with "show", so its script starts on the next frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {

	[Fact]
	public void PickingALevelLoadsItWithItsData () {
		Enter (6);
		Assert.Equal ("Level6", Application.loadedLevelName);
		Assert.Equal (6, PlayerPrefs.GetInt ("CurrentLevel"));
		// Level 6's data: 3 stops, 6 passengers, 205 time.
		Assert.Equal (new[] { 3, 6, 205 }, new[] { "Bus Stops Count", "Passengers Count", "Level Time" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void LoadingLoadsTheSceneToLoad () {
		GameConstants.sceneToLoad = "BusSelectionScene";
		Application.LoadLevel ("Loading");
		// One frame is enough: Frame's load loop builds Loading, its Start asks for
		// BusSelectionScene, and the loop follows that load in the same frame.
		Run ("wait 0.1");
		Assert.Equal ("BusSelectionScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 3 of 3 unlocks 4; level 2 of 5 leaves 5; level 10 of 10 stays at 10, the cap.
	/// </summary>
	[Theory]
	[InlineData (3, 3, 4)]
	[InlineData (2, 5, 5)]
	[InlineData (10, 10, 10)]
	public void OnlyTheHighestUnlockedLevelUnlocksTheNextUpToTen (int level, int unlocked, int after) {
		Enter (level, unlocked);
		Run ("show LevelComplete");
		Assert.Equal (after, PlayerPrefs.GetInt ("Levels Unlocked"));
	}

	[Fact]
	public void NextLoadsTheNextLevelAndAfterTheTenthTheSelection () {
		Enter (9);
		Run ("show LevelComplete", "click NextButtonClick");
		Assert.Equal ("Level10", Application.loadedLevelName);
		// The result screen had slowed time nearly to zero (see the XP test), so Next must restore
		// it.
		Assert.Equal (1, Time.timeScale);
		Run ("show LevelComplete", "click NextButtonClick");
		Assert.Equal ("LevelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void CompleteRestartReloadsTheLevelPastItsIntro () {
		Enter (2);
		Run ("show LevelComplete", "click RestartButtonClick");
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		AssertGameStarted ();
	}

	[Fact]
	public void AFreshStartPlaysTheIntroThenStartsTheGame () {
		// The timeline from entry: the phone rings at once; at 7 s the first camera animates and
		// the garage sound plays; at 13.5 s come the cries and fullscreen; at 17.5 s the man gets
		// in at double speed and the game starts.
		Enter (1);
		Assert.True (Find ("PhoneRing").audio.isPlaying);
		Run ("wait 7");
		Assert.True (Find ("animCamera1").GetComponent<Animator> ().enabled);
		Assert.True (Find ("titanGarage").audio.isPlaying);
		Assert.False (Find ("PhoneRing").audio.isPlaying);
		Run ("wait 6.5");
		Assert.True (Find ("Helpme").audio.isPlaying && Find ("Recoveryontheway").audio.isPlaying);
		Assert.True (Find ("animCamera1").GetComponent<Animator> ().GetBool ("fullscreen"));
		Assert.Null (Find ("MainCamera"));
		var man = Find ("man_getting_in_car").animation;
		Run ("wait 4");
		Assert.True (man.isPlaying && man["Take 001"].speed == 2);
		AssertGameStarted ();
	}

	[Fact]
	public void AStartAfterARestartSkipsTheIntro () {
		// The static flag survives the scene load and is cleared once used.
		GamePlayScript.isRestartButtonClicked = true;
		Enter (1);
		AssertGameStarted ();
		Assert.False (GamePlayScript.isRestartButtonClicked);
	}

	[Fact]
	public void SkipStopsTheIntroAndStartsTheGame () {
		Enter (1);
		Run ("wait 7", "click SkipButtonClicked");
		Assert.False (Find ("titanGarage").audio.isPlaying);
		AssertGameStarted ();
		// Ten more seconds pass with no intro sound starting, so the skip cancelled the remaining
		// timeline too.
		Run ("wait 10");
		Assert.False (Find ("Helpme").audio.isPlaying);
	}

	[Fact]
	public void CompleteScreenShowsAnAdAndAddsXp () {
		// Level 1 completion raises 11000 XP to 12000, shown with a group separator.
		PlayerPrefs.SetInt ("XP", 11000);
		GamePlayScript.isRestartButtonClicked = true;
		Enter (1);
		Assert.Contains ("getInterestitial(AppLovinTag)", Run ("show LevelComplete"));
		Assert.Equal (new[] { 1, 1 }, new[] { "ChartBoastPart", "Ads" }.Select (PlayerPrefs.GetInt));
		Assert.False (Find ("GP").audio.isPlaying);
		Assert.Equal ("12,000", Find ("XP").GetComponent<Text> ().text);
		// Time is slowed nearly to zero, not checked as exactly zero.
		Assert.True (Time.timeScale < 0.001f);
	}

	[Fact]
	public void LevelScreensShareTheFiveStepAdRotation () {
		Enter (1);
		// Complete and failed screens alternate, each left by Restart; the tags cycle through
		// five, so the sixth repeats the first.
		var tags = new[] { "AppLovinTag", "GamePlay", "GamePlay1", "GamePlay2", "GamePlay3", "AppLovinTag" };
		for (int i = 0; i < tags.Length; i++)
			Assert.Contains ("getInterestitial(" + tags[i] + ")", Run ("show Level" + (i % 2 == 0 ? "Complete" : "Failed"), "click RestartButtonClick"));
	}

	[Fact]
	public void CompleteMainMenuShowsAnAdAndLeaves () {
		Enter (1);
		Assert.Contains ("getInterestitial(GamePlay2)", Run ("show LevelComplete", "click MainMenuButtonClick"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FailScreenShowsAnAdAndHoldsTheTruck () {
		GamePlayScript.isRestartButtonClicked = true;
		Enter (1);
		Assert.Contains ("getInterestitial(AppLovinTag)", Run ("show LevelFailed"));
		Assert.Equal (new[] { 1, 1 }, new[] { "ChartBoastPart", "Ads" }.Select (PlayerPrefs.GetInt));
		Assert.False (Find ("GP").audio.isPlaying);
		Assert.True (Find ("Pickup Truck").rigidbody.isKinematic);
		Assert.True (Time.timeScale < 0.001f);
	}

	[Fact]
	public void FailMainMenuFreesTheTruckAndLeavesWithoutTheArrivalAd () {
		Enter (1);
		Run ("show LevelFailed");
		// Held before leaving, because the load rebuilds the scene and Find would return the new
		// truck.
		var truck = Find ("Pickup Truck");
		var left = Run ("click MainMenuButtonClick");
		Assert.Contains ("getInterestitial(GamePlay2)", left);
		// The prefix covers both arrival tags, MainMenu and MainMenu1.
		Assert.DoesNotContain ("getInterestitial(MainMenu", left);
		Assert.False (truck.rigidbody.isKinematic);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FailRestartFreesTheTruckAndReloadsPastTheIntro () {
		Enter (2);
		Run ("show LevelFailed");
		var truck = Find ("Pickup Truck");
		Run ("click RestartButtonClick");
		Assert.False (truck.rigidbody.isKinematic);
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		AssertGameStarted ();
	}

	[Fact]
	public void TrafficPausesWithinOneHundredFiftyUnitsOfTheTruck () {
		Enter (1);
		var mover = Find ("TrafficCar").GetComponent<SWS.splineMove> ();
		// The car is at x = 100: 149 away pauses it, 150 lets it move, so the limit is strictly
		// below 150.
		Run ("move Pickup Truck -49 0 0");
		Assert.False (mover.enabled);
		Run ("move Pickup Truck -50 0 0");
		Assert.True (mover.enabled);
	}
}
