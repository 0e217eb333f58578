/*
 * Fixed strings the app uses for itself: package name, more-apps link and mail subject.
 */
using UnityEngine;

public class AdNetworkID_Android {

	public const string PACKAGE_NAME = "com.samplemakerlabs.copbus";
	public const string MORE_APPS_URL = "https://play.google.com/store/search?q=Sample%20Maker%20Labs";
	public const string EMAIL_SUBJECT = "Cop Bus";
}
