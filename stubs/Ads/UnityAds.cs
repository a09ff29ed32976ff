// Stand-in for the Unity Ads helper: each call writes one line naming the network and what it was
// asked to show. No video is ever watched.
using System;

public static class UnityAdsHelper
{
	public static void ShowAd() { Console.WriteLine("Unity Ads: show video ad"); }
}
