/*
 * Checks the level selection screen reached from the main menu: which locks show, how the ten
 * buttons are laid out, and what Back and a locked level do.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Play {

	[Fact]
	public void ScreenUnlocksLevelsAndLaysOutTheRows () {
		// Set beforehand so the test sees the screen reset it to 0.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		PlayerPrefs.SetInt ("Levels Unlocked", 3);
		Run ("click StartButtonClick");
		var levels = Find ("Levels").transform;
		var buttons = Enumerable.Range (0, 10).Select (levels.GetChild).ToArray ();
		bool f = false, t = true;
		// With three levels unlocked, the locks of levels 1 to 3 are hidden and those of 4 to 10
		// shown.
		Assert.Equal (new[] { f, f, f, t, t, t, t, t, t, t }, buttons.Select (b => b.GetChild (0).gameObject.activeSelf));
		// Rows of four, four and two buttons.
		Assert.Equal (new float[] { 144, 144, 144, 144, -23, -23, -23, -23, -185, -185 }, buttons.Select (b => b.localPosition.y));
		Assert.Equal (0, PlayerPrefs.GetInt ("ChartBoastPart"));
	}

	[Fact]
	public void BackReturnsToTheMainMenu () {
		Run ("click StartButtonClick", "click BackButtonClick");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedLevelOnlyPlaysTheClick () {
		// With prefs cleared, level 2 is locked: the click only plays the screen's sound and the
		// scene stays.
		Run ("click StartButtonClick", "click LevelButtonClick 2");
		Assert.Equal ("LevelSelectionScene", Application.loadedLevelName);
		Assert.True (Find ("LevelSelection").audio.isPlaying);
		Assert.NotNull (Find ("Music"));
	}
}
