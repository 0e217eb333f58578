using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the example afresh for each test, from cleared PlayerPrefs, and clicks through it as a player does.
public abstract class Play {
	readonly StringWriter output = new StringWriter ();
	protected readonly string arrival;

	protected Play () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		GamePlayScript.isRestartButtonClicked = false;
		PelderixAdSdk.MelrovikAds.adsRemoved = false;
		PELDERIXAndroidInApp.AndroidInAppPurchases.paid = false;
		Console.SetOut (output);
		Program.Start ();
		arrival = Run ();
	}

	// Runs the commands and returns what they printed.
	protected string Run (params string[] commands) {
		foreach (var c in commands) Program.Do (c);
		var printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	// Picks the level from the main menu, with at least that many levels unlocked.
	protected string Enter (int level, int unlocked = 0) {
		PlayerPrefs.SetInt ("Levels Unlocked", Math.Max (level, unlocked));
		return Run ("click StartButtonClick", "click LevelButtonClick " + level);
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }

	protected static void AssertGameStarted () {
		foreach (var name in new[] { "MainCamera", "OriginalCar", "Main", "Map" }) Assert.NotNull (Find (name));
		foreach (var name in new[] { "animCamera1", "animCamera2", "DummyCar" }) Assert.Null (Find (name));
		Assert.True (Find ("GP").audio.isPlaying);
	}
}
