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
		var unpaid = Run ("click RemoveAdsButton");
		Assert.Contains ("PurchaseItem " + AdNetworkID_Android.PACKAGE_NAME + ".removeads", unpaid);
		Assert.Contains ("MelrovikAds.init(null)", unpaid);
		Enter (1);
		Run ("show LevelComplete", "click MainMenuButtonClick");
		Assert.NotNull (Find ("RemoveAdsButton"));
		PELDERIXAndroidInApp.AndroidInAppPurchases.paid = true;
		Assert.Contains ("MelrovikAds.removeAllAds()", Run ("click RemoveAdsButton"));
		Assert.Null (Find ("RemoveAdsButton"));
		Enter (1);
		Run ("show LevelFailed", "click MainMenuButtonClick");
		Assert.Null (Find ("RemoveAdsButton"));
	}
}
