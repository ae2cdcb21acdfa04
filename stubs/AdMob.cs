// A plain stand-in for the AdMob plugin: it keeps the ids, loads one interstitial on request
// and, when it is displayed, prints a line instead of showing an ad. Nothing goes to a network.
using System;

public static class AdMob {
	static string appId, appId2, interstitial;

	public static void init (string id, string id2) {
		appId = id;
		appId2 = id2;
	}
	public static void requestInterstital (string id, string id2) { interstitial = id; }
	public static bool isInterstitalReady () { return interstitial != null; }
	public static void displayInterstital () {
		if (interstitial == null) return;
		Console.WriteLine ("AdMob: interstitial " + interstitial + " shown");
		interstitial = null;
	}
}
