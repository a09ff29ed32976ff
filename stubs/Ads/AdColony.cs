// Stand-in for the AdColony SDK: each call writes one line naming the network and the zone it was
// asked to show. No video is ever watched.
using System;

public enum ADCVideoZoneType { None, Interstitial }

public static class AdColony
{
	public static void ShowVideoAd(string zoneId) { Console.WriteLine("AdColony: show video ad in zone '" + zoneId + "'"); }
}

/// <summary>The AdColony zone the game shows its videos in; no zone is configured here.</summary>
public static class ADCAdManager
{
	public static string zoneID = "";
}
