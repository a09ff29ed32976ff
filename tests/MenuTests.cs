/*
 * Tests for the splash screen, main menu, level selection, level unlocking, the settings panel and
 * the ad handler. Each test creates the component under test, advances frames or time, and checks
 * the loaded level, PlayerPrefs values, object activity or the console lines the ad calls write.
 * The ad tests compare the captured log text. That log shows which network was reached and in what
 * order.
 */
using System.Linq;
using AddsHandlerReference;
using UnityEngine;
using Xunit;

/// <summary>Splash, main menu, level selection, unlocking, settings panel, ads.</summary>
public class MenuTests : Scene
{
	[Fact]
	public void Splash_sets_the_ad_preferences_and_loads_the_main_menu_after_1_2_seconds()
	{
		Obj("splash").AddComponent<Load>();
		// The splash waits 1.2 seconds. At 1.1 s the preferences are already written but no level
		// has loaded. By 1.3 s the main menu is loaded.
		Host.Run(1.1f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(9999, PlayerPrefs.GetInt("GlobalRetry"));
		Assert.Equal(1, PlayerPrefs.GetInt("CB1STWIN"));
		Host.Run(0.2f);
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Main_menu_loads_level_selection_and_opens_the_store_page()
	{
		Main_Menu_Controller menu = Obj("menu").AddComponent<Main_Menu_Controller>();
		// Both buttons are pressed in the same frame. The level load and the store URL are checked
		// afterwards.
		menu.SelectLevel();
		menu.MoreGames();
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURL);
	}

	[Fact]
	public void Level_selection_swaps_the_pages_after_the_slide_and_shows_the_other_arrow()
	{
		Level_Selection_Controller c = Obj("levels").AddComponent<Level_Selection_Controller>();
		c.page1 = Obj("page1"); c.page1.AddComponent<Animation>();
		c.page2 = Obj("page2"); c.page2.AddComponent<Animation>(); c.page2.SetActive(false);
		c.larrow = Obj("left"); c.rarrow = Obj("right");
		// On the first page only the right arrow is shown.
		Host.Frame();
		Assert.False(c.larrow.activeSelf);

		// The arrows swap at once. The first page stays active while it slides out: it is still
		// active at 0.4 s and hidden by 0.6 s, when the second page starts its slide-in.
		c.right();
		Assert.True(c.larrow.activeSelf);
		Assert.False(c.rarrow.activeSelf);
		Host.Run(0.4f);
		Assert.True(c.page1.activeSelf);
		Host.Run(0.2f);
		Assert.False(c.page1.activeSelf);
		Assert.True(c.page2.GetComponent<Animation>().IsPlaying("levelSelectionSliderIn"));

		c.left();
		Host.Run(0.6f);
		Assert.True(c.page1.activeSelf);
		Assert.False(c.page2.activeSelf);
		Assert.True(c.rarrow.activeSelf);
	}

	[Fact]
	public void Unlocking_raises_the_unlocked_level_by_210_on_each_wake()
	{
		Obj("unlock").AddComponent<Unlock_Levels>();
		// Each Unlock_Levels that wakes adds 210 to the stored value.
		Host.Frame();
		Assert.Equal(210, PlayerPrefs.GetInt("UnlockedLevel"));
		GameObject later = Obj("unlock again");
		// The second one is added while its object is inactive, so it does not run until
		// activated. The value then goes from 210 to 420.
		later.SetActive(false);
		later.AddComponent<Unlock_Levels>();
		Host.Frame();
		Assert.Equal(210, PlayerPrefs.GetInt("UnlockedLevel"));
		later.SetActive(true);
		Host.Frame();
		Assert.Equal(420, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact]
	public void Settings_events_show_the_panel_only_for_1_and_close_it_through_the_camera()
	{
		Menu_Controls menu = Obj("menu controls", tag: "Menu Controls").AddComponent<Menu_Controls>();
		menu.SettingsManagement = true;
		GameObject cam = Obj("camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		Camera_Animation_Event_Handler handler = cam.AddComponent<Camera_Animation_Event_Handler>();
		GameObject panel = Obj("settings");
		handler.settings = panel.AddComponent<Animation>();
		Animation_Events events = panel.AddComponent<Animation_Events>();
		Host.Frame();

		// Only an event value of exactly 1 shows the settings panel. 0.5 leaves it hidden.
		events.Setting_Animation(0.5f);
		Assert.False(panel.activeSelf);
		events.Setting_Animation(1);
		Assert.True(panel.activeSelf);

		// Choosing level selection clears the settings flag, plays the settings close animation
		// through the camera's handler, and starts the camera move.
		events.Level_Selection(0);
		Assert.False(menu.SettingsManagement);
		Assert.True(handler.settings.IsPlaying("Setting_Close_Animation"));
		Assert.True(cam.GetComponent<Animation>().IsPlaying("cmp"));
	}

	[Fact]
	public void Ads_handler_calls_reach_each_network()
	{
		// The expected log fixes both the order and the count of network calls. For example,
		// main-menu setup caches an interstitial and loads and shows a bottom banner.
		// Level-selection setup caches again before showing.
		string log = Captured(() =>
		{
			AddsHandler.ScreenNeverSleep();
			AddsHandler.MainMenuAddsSetup();
			AddsHandler.LevelSelectionAddsSetup();
			AddsHandler.ShowInterstitial();
			AddsHandler.ShowAddColony();
			AddsHandler.DestroyBannerAdd();
		});
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(new[] {
			"Unity Ads: show video ad", "Chartboost: cache interstitial at Default", "AdMob: load banner SMART_BANNER at ADLAYOUT_BOTTOM", "AdMob: show banner",
			"Chartboost: cache interstitial at Default", "Chartboost: show interstitial at Default",
			"AdMob: load interstitial (False)", "AdColony: show video ad in zone ''", "AdMob: destroy banner" },
			log.Trim().Split('\n').Select(l => l.Trim()));
		// A video zone keeps the id and type it was constructed with.
		ADCVideoZone zone = new ADCVideoZone("zone1", ADCVideoZoneType.Interstitial);
		Assert.Equal("zone1", zone.zoneId);
		Assert.Equal(ADCVideoZoneType.Interstitial, zone.zoneType);
	}

	[Fact]
	public void Win_ads_show_only_on_the_first_win_after_the_splash()
	{
		// Setting the splash preferences arms a single win ad. The second win logs nothing, and
		// setting the preferences again re-arms it.
		AddsHandler.SetSplashPreferences();
		string first = Captured(() => { AddsHandler.GameWinShowChartBoost(); AddsHandler.GameWinNextAdds(); });
		string second = Captured(() => { AddsHandler.GameWinShowChartBoost(); AddsHandler.GameWinNextAdds(); });
		Assert.Contains("Chartboost: show interstitial", first);
		Assert.Contains("Unity Ads", first);
		Assert.Equal("", second);
		AddsHandler.SetSplashPreferences();
		Assert.Contains("Chartboost: show interstitial", Captured(AddsHandler.GameWinShowChartBoost));
	}

	[Fact]
	public void Pause_ads_alternate_between_AdColony_and_Unity_Ads()
	{
		// Three pauses give a, b, a: the network alternates with a period of two.
		string a = Captured(AddsHandler.GamePauseAdds), b = Captured(AddsHandler.GamePauseAdds), c = Captured(AddsHandler.GamePauseAdds);
		Assert.NotEqual(a, b);
		Assert.Equal(a, c);
		Assert.Contains("AdColony", a + b);
		Assert.Contains("Unity Ads", a + b);
	}
}
