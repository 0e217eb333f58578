/*
 * Checks the main menu's buttons, back key and ad calls by reading what the stubs print:
 * purchases, store and social links, the rate dialog, invites and the alternating arrival ad.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void StartOpensTheLevelSelection () {
		Run ("click StartButtonClick");
		Assert.Equal ("LevelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyABoughtRemoveAdsHidesTheButtonForGood () {
		// Unpaid, the purchase ends in NetworkCallFailure, which starts the ad SDK with null.
		var unpaid = Run ("click RemoveAdsButton");
		Assert.Contains ("PurchaseItem " + AdNetworkID_Android.PACKAGE_NAME + ".removeads", unpaid);
		Assert.Contains ("MelrovikAds.init(null)", unpaid);
		Enter (1);
		Run ("show LevelComplete", "click MainMenuButtonClick");
		Assert.NotNull (Find ("RemoveAdsButton"));
		// Paid, PurchaseSuccessful reaches the menu, which removes ads and hides the button, and
		// it stays hidden after a later return through the fail screen.
		PELDERIXAndroidInApp.AndroidInAppPurchases.paid = true;
		Assert.Contains ("MelrovikAds.removeAllAds()", Run ("click RemoveAdsButton"));
		Assert.Null (Find ("RemoveAdsButton"));
		Enter (1);
		Run ("show LevelFailed", "click MainMenuButtonClick");
		Assert.Null (Find ("RemoveAdsButton"));
	}

	[Fact]
	public void ArrivalAdAlternatesBetweenVisits () {
		// arrival holds what the first load of MainMenu printed, in the Play constructor.
		Assert.Contains ("getInterestitial(MainMenu)", arrival);
		Assert.Contains ("getInterestitial(MainMenu1)", Run ("click StartButtonClick", "click BackButtonClick"));
	}

	[Fact]
	public void RateShowsTheDialogUntilLiked () {
		// The file is deleted so that the check below sees only what the like click saves.
		File.Delete ("playerprefs.txt");
		Run ("click ShowRateUsDialog");
		Assert.NotNull (Find ("RateUsDialog"));
		var liked = Run ("click LikeItButton_OnClickListener");
		Assert.Contains ("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, liked);
		Assert.Contains ("FlurryAgent.logEvent(Like It Button Click)", liked);
		Assert.Contains ("rateus\t1", File.ReadAllText ("playerprefs.txt"));
		// After a like the dialog no longer opens, even after leaving and coming back.
		Run ("click StartButtonClick", "click BackButtonClick", "click ShowRateUsDialog");
		Assert.Null (Find ("RateUsDialog"));
	}

	[Fact]
	public void FacebookOpensTheMakersPage () {
		Assert.Contains ("OpenURL https://www.facebook.com/SampleMakerPage", Run ("click FBlikeButton_OnClickListener"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreAndLogsTheEvent () {
		var more = Run ("click MoreButton_OnClickListener");
		Assert.Contains ("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, more);
		Assert.Contains ("FlurryAgent.logEvent(More Button Clicked )", more);
	}

	[Fact]
	public void BusOpensTheBusSelection () {
		Run ("click BusButton_OnClickListener");
		Assert.Equal ("BusSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void InviteSendsAnAppInvite () {
		Assert.Contains ("sendAppInvite(Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT, Run ("click inviteFriends"));
	}

	[Fact]
	public void BackKeyAsksForTheExitAdOnAndroidOnly () {
		// Platform is static; Program.Start sets it back to Android before the next test.
		Assert.Contains ("getExitAd(MainMenu)", Run ("key Escape"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.DoesNotContain ("getExitAd", Run ("key Escape"));
	}

	[Fact]
	public void NetworkResultStartsTheAdSdk () {
		// The third word becomes the method's string argument.
		Assert.Contains ("MelrovikAds.init(data)", Run ("click NetworkCallSuccess data"));
		Assert.Contains ("MelrovikAds.init(null)", Run ("click NetworkCallFailure error"));
	}

	[Fact]
	public void PauseAndQuitReachTheAdSdk () {
		Assert.Contains ("onApplicationPause(True)", Run ("click OnApplicationPause true"));
		Assert.Contains ("onApplicationPause(False)", Run ("click StartButtonClick", "click OnApplicationPause false"));
		Run ("click LevelButtonClick 1");
		// Quit runs from inside Level1, and Run () with no commands collects what it printed.
		Program.Quit ();
		Assert.Contains ("onApplicationQuit()", Run ());
	}
}
