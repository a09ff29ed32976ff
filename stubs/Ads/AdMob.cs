// Stand-in for the AdMob plug-in: each call writes one line naming the network and what it was
// asked to load, show or remove. No ad is ever shown.
using System;

public sealed class AdmobAd
{
	public enum BannerAdType { SMART_BANNER }
	public enum AdLayout { ADLAYOUT_BOTTOM }

	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() { return instance; }

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("AdMob: load banner " + type + " at " + layout); }
	public void ShowBannerAd() { Console.WriteLine("AdMob: show banner"); }
	public void DestroyBannerAd() { Console.WriteLine("AdMob: destroy banner"); }
	public void LoadInterstitialAd(bool flag) { Console.WriteLine("AdMob: load interstitial (" + flag + ")"); }
}
