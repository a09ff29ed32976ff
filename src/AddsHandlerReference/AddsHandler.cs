/*
 * Static helpers that show ads from Chartboost, AdMob, Unity Ads and AdColony at set game moments.
 * SetSplashPreferences seeds PlayerPrefs flags. The win methods read two of those flags, so each
 * of their ads plays once until the flags are written to 1 again. SaveMeAdds and GamePauseAdds
 * each alternate between two networks using a static bool that lasts for the session.
 */
using UnityEngine;

using ChartboostSDK; 


namespace AddsHandlerReference
{
	public class AddsHandler : ScriptableObject
	{


		/// <summary>
		/// Starts true, so the first GamePauseAdds call shows AdColony, the next Unity Ads, and so
		/// on.
		/// </summary>
		static bool addFlag = true;

		/// <summary>
		/// Defaults to false, so the first SaveMeAdds call shows AdColony, the second an AdMob
		/// interstitial, then it alternates.
		/// </summary>
		static bool saveMeSwap;




		public AddsHandler ()
		{

		}


		public static void SetSplashPreferences ()
		{
			PlayerPrefs.SetInt ("LevelCB", 0);
			PlayerPrefs.SetInt ("CBGameOver", 0);
			PlayerPrefs.SetInt ("ACGameOver", 0);
			PlayerPrefs.SetInt ("AdColony", 0);
			PlayerPrefs.SetInt ("GlobalRetry", 9999);
			PlayerPrefs.SetInt ("CB1STWIN", 1);
			PlayerPrefs.SetInt ("UnityAddOnWin", 1);
		}




		public static void ScreenNeverSleep ()
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}


		public static void ChacheChartBoost ()
		{
			Chartboost.cacheInterstitial (CBLocation.Default);
		}





		public static void ShowBannerAdd ()
		{
			AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.ADLAYOUT_BOTTOM);
			AdmobAd.Instance ().ShowBannerAd ();
		}



		public static void DestroyBannerAdd ()
		{
			AdmobAd.Instance ().DestroyBannerAd ();
		}



		public static void ShowUnityAddVideo ()
		{

			UnityAdsHelper.ShowAd ();

		}





		public static void ShowInterstitial ()
		{

			AdmobAd.Instance ().LoadInterstitialAd (false);

		}




		public static void ShowAddColony ()
		{

			AdColony.ShowVideoAd (ADCAdManager.zoneID);

		}


		public static void ShowChartBoost ()
		{

			Chartboost.showInterstitial (CBLocation.Default);


		}



		
		public static void LevelSelectionAddsSetup ()
		{
			
			
			ChacheChartBoost ();
			ShowChartBoost ();
			
		}
		
		
		public static void MainMenuAddsSetup ()
		{
			
			
			ShowUnityAddVideo ();
			ChacheChartBoost ();
			ShowBannerAdd ();
			
			
		}
		
		


		public static void GameWinShowChartBoost ()
		{
			// A missing key reads as 1, so it counts as not yet shown; writing 0 blocks later wins
			// until SetSplashPreferences restores 1.
			if (PlayerPrefs.GetInt ("CB1STWIN", 1) == 1) {
				ShowChartBoost ();
				PlayerPrefs.SetInt ("CB1STWIN", 0);
			}
			
			
		}




		public static void GameWinNextAdds ()
		{
			
			// Same one-shot pattern as GameWinShowChartBoost, but for the Unity Ads video.
			if (PlayerPrefs.GetInt ("UnityAddOnWin", 1) == 1) {
				
				
				ShowUnityAddVideo ();
				PlayerPrefs.SetInt ("UnityAddOnWin", 0);
				
			}
			
		}
		
		

		public static void SaveMeAdds ()
		{
			
			if (saveMeSwap) {
				
				saveMeSwap = false;
				ShowInterstitial ();
				
			} else {
				
				saveMeSwap = true;
				ShowAddColony ();
				
			}
			
			
			
		}



		public static void GamePauseAdds ()
		{


			if (addFlag) {

				addFlag = false;
				AdColony.ShowVideoAd(ADCAdManager.zoneID);

			} 
			else 
			{


				addFlag = true;

				UnityAdsHelper.ShowAd();

			}

		}
		


	
	}
}
