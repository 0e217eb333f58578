using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {

	[Fact]
	public void PickingALevelLoadsItWithItsData () {
		Enter (6);
		Assert.Equal ("Level6", Application.loadedLevelName);
		Assert.Equal (6, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (new[] { 3, 6, 205 }, new[] { "Bus Stops Count", "Passengers Count", "Level Time" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void LoadingLoadsTheSceneToLoad () {
		GameConstants.sceneToLoad = "BusSelectionScene";
		Application.LoadLevel ("Loading");
		Run ("wait 0.1");
		Assert.Equal ("BusSelectionScene", Application.loadedLevelName);
	}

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
		Run ("wait 10");
		Assert.False (Find ("Helpme").audio.isPlaying);
	}
}
