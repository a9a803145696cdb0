// A plain stand-in for the Chartboost ad service: no network, no ads; it keeps what it was asked
// to show and cache.
using System.Collections.Generic;

public static class ChartboostAndroid
{
	public static readonly List<string> shown = new List<string>();
	public static readonly List<string> cached = new List<string>();
	public static int moreAppsShown;

	public static void showInterstitial(string location) { shown.Add(location); }
	public static void cacheInterstitial(string location) { cached.Add(location); }
	public static void showMoreApps() { moreAppsShown++; }
}
