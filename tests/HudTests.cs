/*
 * Tests for the in-game HUD and the pause and help controls. Hud builds a HUD for a given level
 * name and build index, and the tests then step the game by frames or seconds. They check when the
 * intro, skip button, dialogs and power-up slider appear, what a power change does, and which
 * controls show at full power. A final test covers Central_Control, which pauses the game, mutes
 * audio, shows ads and leaves the level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level start, pause and help.</summary>
public class HudTests : Scene
{
	/// <summary>
	/// Builds a HUD for a level and returns it after one frame. The level name and index are set
	/// first because the HUD chooses its intro and its weapons from them. Every public GameObject
	/// field gets a fresh object named after the field, so a test can read activeSelf on any of
	/// them. The objects that need components are then given the tags, animations, texts, audio and
	/// follow target that the HUD looks up.
	/// </summary>
	internal static Gameinterfacecontroller Hud(string level, int index)
	{
		Application.loadedLevelName = level; Application.loadedLevel = index;
		Obj("blades", tag: "blades").AddComponent<Animation>();
		Obj("back blades", tag: "bblades").AddComponent<Animation>();
		GameObject heli = Obj("heli", tag: "Heli");
		heli.AddComponent<AudioSource>();
		Obj("x symbol", tag: "clone");
		Gameinterfacecontroller h = Obj("hud").AddComponent<Gameinterfacecontroller>();
		foreach (var f in typeof(Gameinterfacecontroller).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(h, Obj(f.Name));
		// The slider starts hidden so the tests can see the moment the HUD turns it on.
		h.HeliPowerUpSlider.SetActive(false);
		h.howTofly.AddComponent<Animation>(); h.legends.AddComponent<Animation>();
		Obj("n", parent: h.missiles.transform).AddComponent<Text>();
		Obj("n", parent: h.gmissiles.transform).AddComponent<Text>();
		GameObject t = Obj("timer");
		t.AddComponent<Text>();
		h.time = t.AddComponent<timer>();
		h.jsScript = Obj("heck").AddComponent<SmoothFollow>();
		h.jsScript.target = heli.transform;
		h.mat = new Material((Shader)null); h.mat2 = new Material((Shader)null);
		h.rings = new[] { Obj("ring") };
		h.clips = new[] { Obj("music").AddComponent<AudioSource>() };
		// One frame lets the new components initialise before any test looks at them.
		Host.Frame();
		return h;
	}

	/// <summary>
	/// Reads the playback speed of the top-blade animation. The power tests use it to see the
	/// blades spin up.
	/// </summary>
	static float Blades() { return GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["topBlades4th"].speed; }

	[Fact]
	public void Level1_intro_then_dialogs_then_power_up_hands_over_the_controls()
	{
		Gameinterfacecontroller h = Hud("Level1", 3);
		Assert.True(h.Skip.activeSelf);
		Assert.False(h.joypad.activeSelf);
		// Before any power is applied, the blades stand still and the missile counter reads 12.
		Assert.Equal(0, Blades());
		Assert.Equal("12", h.missiles.transform.GetChild(0).GetComponent<Text>().text);
		Host.Run(3);
		Assert.True(h.Skip.activeSelf);
		// The skip button is still up after 3 seconds, so it is pressed here. The "how to fly"
		// dialog then starts its animation.
		h.skip();
		Host.Run(0.04f);
		Assert.False(h.Skip.activeSelf);
		Assert.True(h.howTofly.GetComponent<Animation>().IsPlaying("bigDialogAnimations"));
		// That dialog stays up for about 8 seconds: it is still active at 7.9 s and gone by 8.1 s.
		// The legends dialog follows for another 8 seconds, and the slider appears 1 second after
		// that.
		Host.Run(7.9f);
		Assert.True(h.howTofly.activeSelf);
		Host.Run(0.2f);
		Assert.False(h.howTofly.activeSelf);
		Assert.True(h.legends.GetComponent<Animation>().IsPlaying("bigDialogAnimations"));
		Host.Run(8);
		Assert.False(h.legends.activeSelf);
		Assert.False(h.HeliPowerUpSlider.activeSelf);
		Host.Run(1);
		Assert.True(h.HeliPowerUpSlider.activeSelf);
		Assert.False(h.rings[0].activeSelf);

		// At partial power 0.3, the blade speed and the rotor sound pitch both become 0.3, and
		// mat2's alpha becomes 0.15. The joypad stays hidden.
		h.Onpowerchanged(0.3f);
		Assert.Equal(0.3f, Blades());
		Assert.True(h.mat.color.a < 1);
		Assert.Equal(0.15f, h.mat2.color.a);
		Assert.Equal(0.3f, GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().pitch);
		Assert.False(h.joypad.activeSelf);
		// Full power hands over the controls. Level index 3 is below both weapon thresholds, so
		// neither missile panel appears.
		h.Onpowerchanged(1);
		Assert.False(h.HeliPowerUpSlider.activeSelf);
		Assert.True(h.joypad.activeSelf && h.pauseButton.activeSelf && h.guns.activeSelf && h.help.activeSelf);
		Assert.False(h.missiles.activeSelf || h.gmissiles.activeSelf);
		Host.Run(2.1f);
		// The timer counts whole seconds once the controls are given, so 2.1 s reads 2.
		Assert.Equal(2, h.time.seconds);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Other_levels_show_the_slider_when_the_intro_ends_and_weapons_by_scene_index()
	{
		Gameinterfacecontroller h = Hud("Level9", 8);
		h.Onpowerchanged(1);
		// In other levels the intro runs 5 seconds. The skip button is still up at 4.9 s and gone
		// at 5.1 s. Full power applied before that does not bring up the joypad.
		Host.Run(4.9f);
		Assert.True(h.Skip.activeSelf);
		Assert.False(h.joypad.activeSelf);
		Host.Run(0.2f);
		Assert.False(h.Skip.activeSelf);
		Assert.True(h.HeliPowerUpSlider.activeSelf);
		Assert.True(h.howTofly.activeSelf);
		// Indices 7 and 8 sit either side of the missile threshold, and 17 and 18 either side of
		// the guided-missile threshold. Missiles show from index 8 and guided missiles from 18.
		foreach (int i in new[] { 7, 8, 17, 18 })
		{
			Application.loadedLevel = i;
			h.Onpowerchanged(1);
			Assert.Equal(i >= 8, h.missiles.activeSelf);
			Assert.Equal(i >= 18, h.gmissiles.activeSelf);
		}
	}

	[Fact]
	public void Hud_pause_and_help_freeze_the_game_and_give_the_controls_back()
	{
		Gameinterfacecontroller h = Hud("Level9", 8);
		h.skip();
		Host.Frame();
		h.Onpowerchanged(1);
		h.clips[0].Play();
		GameObject x = GameObject.FindGameObjectWithTag("clone");
		// Opening the pause dialog logs an ad call. The dialog itself is only seen active after
		// the next frame.
		Assert.Contains("Unity Ads", Captured(h.enableGameDialog));
		Host.Frame();
		Assert.True(h.pauseDialog.activeSelf);
		Assert.False(h.joypad.activeSelf || x.activeSelf || h.gun.activeSelf || h.clips[0].isPlaying);
		Assert.Equal(0, Time.timeScale);
		// While timeScale is 0 the timer must not advance, even over 2 seconds.
		Host.Run(2);
		Assert.Equal(0, h.time.seconds);
		h.disableGameDialog();
		Assert.False(h.pauseDialog.activeSelf);
		Assert.True(h.joypad.activeSelf && x.activeSelf && h.gun.activeSelf && h.missiles.activeSelf && h.clips[0].isPlaying);
		Assert.Equal(1, Time.timeScale);

		// Help pages: "next" swaps to the legends page and its "previous" button. "Previous" swaps
		// back.
		h.enableHelpDialog();
		Assert.True(h.howTofly.activeSelf && h.nhlp.activeSelf && h.back.activeSelf);
		Assert.False(h.phlp.activeSelf || h.joypad.activeSelf || x.activeSelf);
		Assert.Equal(0, Time.timeScale);
		h.nextHelp();
		Assert.True(h.legends.activeSelf && h.phlp.activeSelf);
		Assert.False(h.howTofly.activeSelf || h.nhlp.activeSelf);
		h.preHelp();
		Assert.True(h.howTofly.activeSelf && h.nhlp.activeSelf);
		Assert.False(h.legends.activeSelf);
		h.disableHelpDialog();
		Host.Frame();
		Assert.False(h.howTofly.activeSelf || h.back.activeSelf);
		Assert.True(h.joypad.activeSelf && x.activeSelf && h.help.activeSelf);
		Host.Run(1.1f);
		Assert.Equal(1, h.time.seconds);

		// timeScale is set to 0 before each call so that the reset to 1 after leaving can be seen.
		Time.timeScale = 0;
		h.restartLevel();
		Assert.Equal("Level9", Application.loadedLevelName);
		Time.timeScale = 0;
		h.loadMainMenu();
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Central_control_pauses_helps_and_leaves_with_time_and_sound()
	{
		Obj("heli", tag: "Heli").AddComponent<AudioSource>();
		Central_Control c = Obj("control").AddComponent<Central_Control>();
		c.count_missile = Obj("m").AddComponent<Text>(); c.count_missile.text = "5";
		c.count_guided_missile = Obj("g").AddComponent<Text>(); c.count_guided_missile.text = "0";
		c.smf = Obj("heck").AddComponent<SmoothFollow>(); c.smf.target = c.transform;
		c.pause_and_over = Obj("pause");
		GameObject panel = Obj("panel", parent: c.pause_and_over.transform);
		c.help = Obj("help");
		// Starting with a frozen timeScale shows that Central_Control sets it back to 1 when it
		// starts.
		Time.timeScale = 0;
		Host.Frame();
		Assert.Equal(1, Time.timeScale);

		string a = Captured(c.pause_game);
		Assert.True(panel.activeSelf && c.pause_and_over.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		c.resume_game();
		Assert.False(panel.activeSelf || c.pause_and_over.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		// Two pauses in a row produce different ad logs. Together the pair reaches both networks.
		string b = Captured(c.pause_game);
		Assert.NotEqual(a, b);
		Assert.Contains("AdColony", a + b);
		Assert.Contains("Unity Ads", a + b);

		c.help_menu();
		Assert.True(c.help.activeSelf);
		// With the Music preference at 0, leaving help restores the time scale but keeps the
		// volume at 0.
		PlayerPrefs.SetInt("Music", 0);
		c.quit_back();
		Assert.False(c.help.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		c.pause_game();
		c.main_menu();
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		c.restart_game();
		// Restarting loads the level named "1".
		Assert.Equal("1", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}
}
