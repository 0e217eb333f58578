/*
 * Runs the main menu: on load it may show an interstitial, alternating between two tags, and hides
 * the remove-ads button once that purchase is stored. Handlers open other scenes and web pages,
 * start the remove-ads purchase or send an invite, while network and lifecycle callbacks go to
 * MelrovikAds.
 */
using UnityEngine;
using UnityEngine.UI;
using PELDERIXAndroidInApp;
using PelderixAdSdk;

public class MainMenuScript : PELDERIXNetworkHandlerDelegate {

	public GameObject music ;
	public GameObject rateUsDialog;

	public GameObject removeAdsButton;

	void Start () 
	{
	
		// Runs only while the flag is 0: LevelSelectionScript clears it and the level-end panels
		// set it to 1, so arriving from a level-end panel shows no second ad here.
		if (PlayerPrefs.GetInt ("ChartBoastPart") == 0) {
			print ("Displaying Ads");
			MelrovikAds.logScreen("In Back to main menu ads");
			// MM_Ad_Call toggles between 0 and 1 on each qualifying visit, so the two tags
			// alternate.
			if (PlayerPrefs.GetInt ("MM_Ad_Call") == 0) {
				MelrovikAds.getInterestitial ("MainMenu");
				Debug.Log("MM AD HZ");
				PlayerPrefs.SetInt ("MM_Ad_Call", 1);
			} else {
				MelrovikAds.getInterestitial ("MainMenu1");
				Debug.Log("MM AD Unity");
				PlayerPrefs.SetInt ("MM_Ad_Call", 0);
			}
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}

	
		// PurchaseSuccessful stores 1 here, apart from the level screens' "Ads" counter. That hides the
		// remove-ads button on later launches.
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 1) {
			removeAdsButton.SetActive(false);
			return;
		}
	}
		
	void Update () {
		// On Android the back button arrives as KeyCode.Escape.
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			MelrovikAds.getExitAd("MainMenu");
		}
	}

	void ShowRateUsDialog()
	{
		if (PlayerPrefs.GetInt("rateus",0) == 0) {
			rateUsDialog.SetActive(true);
		}
	}

	public void StartButtonClick()
	{
		audio.Play();
		Application.LoadLevel("LevelSelectionScene");
		// The scene switch is not immediate, so this call still runs.
		MelrovikAds.logScreen("Rate Button click");
	}

	public void LikeItButton_OnClickListener()
	{
		audio.Play();
		PlayerPrefs.SetInt("rateus",1);
		// Saved at once so the flag is on disk before the store page takes over.
		PlayerPrefs.Save();
		if (Application.platform == RuntimePlatform.Android)  
		{
			Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME );  
		}

		else
		{
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) 
		{
			FlurryAgent.Instance.logEvent ("Like It Button Click");
		}
		MelrovikAds.logScreen("Rate Button click");
	}

	public void FBlikeButton_OnClickListener()
	{
		audio.Play();
		MelrovikAds.logScreen("FBLike");
		Application.OpenURL("https://www.facebook.com/SampleMakerPage"); 
	}

	public void MoreButton_OnClickListener()
	{
		audio.Play();
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
		MelrovikAds.logScreen("More Button click");
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			FlurryAgent.Instance.logEvent ("More Button Clicked ");			
		}
	}

	public void BusButton_OnClickListener()
	{
		audio.Play();
		Application.LoadLevel ("BusSelectionScene");
	}

	public void RemoveAdsButton()
		{
			// The product id is the package name plus ".removeads", and this instance is passed as
			// the purchase handler.
			handlerIAPItem (AdNetworkID_Android.PACKAGE_NAME+".removeads");
		}
	
		public void PurchaseSuccessful (string Id)
		{
			// The id is not compared, so each call stores the flag, hides the button and asks
			// MelrovikAds to remove all ads.
			PlayerPrefs.SetInt("RemoveAds",1);
			removeAdsButton.SetActive(false);
			MelrovikAds.removeAllAds();
		}
	
		public void inviteFriends()
		{
			MelrovikAds.logScreen ("Inviting friends");
				MelrovikAds.sendAppInvite(
					"Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT,
					"Hello I am playing this amazing new game made by Sample Maker Labs. Come and join me"
					);
				
		}

		public void handlerIAPItem(string id)
		{
		AndroidInAppPurchases.PurchaseItem (id,this);
		}
	
		public override void NetworkCallFailure (string errorMsg)
		{
		// Failure and success both initialise MelrovikAds, with null when no data arrived.
		MelrovikAds.init (null);
		}
	
		public override void NetworkCallSuccess (string data)
		{
		MelrovikAds.init (data);
		}
	
		void OnApplicationPause (bool pause) {
		MelrovikAds.onApplicationPause (pause);
		}
		void OnApplicationResume () {
		MelrovikAds.onApplicationResume ();
		}
		void OnApplicationQuit(){
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		MelrovikAds.onApplicationQuit ();		
		}
}
