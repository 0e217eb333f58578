// Stand-in for the analytics plug-in (FlurryAgent): prints each event.
using System;

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent ();

	public void logEvent (string eventName) { Console.WriteLine ("FlurryAgent.logEvent(" + eventName + ")"); }
}
