// Stand-in for the Vungle ads plug-in: no ad service is reached and no ad is shown. No ad is
// available unless a test's own call says so; a played ad is only counted.
public static class Vungle {
	static bool available;
	public static int adsPlayed { get; private set; }

	// For tests: whether an ad is available.
	public static void Answer (bool isAvailable) {
		available = isAvailable;
	}
	public static bool isAdvertAvailable () {
		return available;
	}
	public static void playAd (bool incentivized, string user, int orientation) {
		adsPlayed++;
	}
}
