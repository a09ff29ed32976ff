// Stand-in for the Chartboost SDK: each call writes one line naming the network and what it was
// asked to cache or show. No ad is ever shown.
using System;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost: cache interstitial at " + location); }
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost: show interstitial at " + location); }
	}
}
