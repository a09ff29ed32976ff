/*
 * Tests for crashing, the save-me retry dialog, hitting water and leaving the play area. Each test
 * builds a scene from the Scene base's Obj helper, then advances it with Host.Frame (one frame) or
 * Host.Run (a span of seconds). It checks the results through Time.timeScale, PlayerPrefs,
 * activeSelf flags, positions and captured console text. Copter builds the helicopter together
 * with its save-me dialog, and Area builds the trigger volume and its countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Crash and retry, play area.</summary>
public class DangerTests : Scene
{
	/// <summary>
	/// Set up by Copter or Area and read by the tests afterwards, so only tests that call the
	/// matching builder may use them.
	/// </summary>
	Demage d;
	GameObject save, heli, area, down;
	contDownTimer timer;

	/// <summary>
	/// Gives the panel three children and leaves it inactive, so a test can see a losing or game
	/// over panel appear by checking activeSelf.
	/// </summary>
	static GameObject Panel()
	{
		GameObject o = Obj("panel");
		for (int i = 0; i < 3; i++) Obj("c", parent: o.transform);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Puts the Save Me camera at y 500 and the Yes and No boxes 10 in front of it: Yes at x 0 and
	/// No at x -9.62, both at scale 2. A test picks one through Input.mousePosition. After the
	/// first frame, mouse button 0 is held down for every later frame.
	/// </summary>
	void Copter()
	{
		GameObject root = Obj("ParentHingeJoint");
		root.AddComponent<AudioSource>();
		d = Obj("heli(3)", parent: root.transform).AddComponent<Demage>();
		d.gameObject.AddComponent<BoxCollider>();
		d.health = Obj("bar");
		d.losingConds = Panel();
		d.explosionFx = Host.Prefab(Obj("fx"));
		d.explosion = new[] { Obj("part") };
		Obj("aim", tag: "crossHair");
		save = Obj("Save Me", 0, 500);
		save.AddComponent<Camera>();
		Obj("retry", parent: Obj("box", parent: save.transform).transform).AddComponent<Retry>().Background = Obj("bg");
		Obj("Yes", 0, 500, 10, scale: 2).AddComponent<BoxCollider>();
		Obj("No", -9.62f, 500, 10, scale: 2).AddComponent<BoxCollider>();
		Host.Frame();
		Input.mouseButtonsHeld.Add(0);
	}

	/// <summary>
	/// Uses the tag as both the name and the tag of a box at (0, y, 0). It then runs one frame, so
	/// the collision is handled before the caller asserts.
	/// </summary>
	static void Hit(string tag, float y = 0)
	{
		Obj(tag, 0, y, 0, tag: tag).AddComponent<BoxCollider>();
		Host.Frame();
	}

	/// <summary>
	/// The bar's x scale is read as the health fraction: 1 is full, and 0.95 is left after one
	/// rocket.
	/// </summary>
	float Health { get { return d.health.transform.localScale.x; } }

	void Area()
	{
		heli = Obj("heli", tag: "Player");
		heli.AddComponent<BoxCollider>();
		area = Obj("area", scale: 100);
		area.AddComponent<BoxCollider>().isTrigger = true;
		area.AddComponent<AudioSource>();
		down = Obj("countdown");
		down.AddComponent<Text>();
		timer = down.AddComponent<contDownTimer>();
		timer.countDown = down;
		timer.gameover = Panel();
	}

	/// <summary>
	/// Moves the player along z only. z 100 puts it outside the scale-100 area and z 0 puts it
	/// inside. The default run of 0.02 s matches Time.fixedDeltaTime.
	/// </summary>
	void Fly(float z, float seconds = 0.02f)
	{
		heli.transform.position = new Vector3(0, 0, z);
		Host.Run(seconds);
	}

	[Fact]
	public void Crash_offers_save_me_whose_yes_spends_the_retry_and_restores_health()
	{
		Copter();
		Hit("Environment");
		// The crash pauses play (timeScale 0) and opens the dialog instead of exploding at once.
		Assert.Equal(0, Time.timeScale);
		Assert.True(save.activeSelf);

		// (400, 240) is the centre of the default 800×480 screen, which points at Yes. The click
		// must log the ad line.
		Input.mousePosition = new Vector3(400, 240, 0);
		Assert.Contains("AdColony", Captured(() => Host.Frame()));
		// Yes spends one retry from each counter: LocalRetry ends at 0 and GlobalRetry at 2. The
		// helicopter is raised to y 200 with full health and play resumes.
		Assert.Equal(0, PlayerPrefs.GetInt("LocalRetry"));
		Assert.Equal(2, PlayerPrefs.GetInt("GlobalRetry"));
		Assert.Equal(200, d.transform.position.y);
		Assert.Equal(1, Health);
		Assert.False(save.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// The rocket is placed at the new height of 200 so it hits the raised helicopter. Water
		// then ends the run without offering the dialog again, and the losing panel is shown
		// within one second.
		Hit("Enemy Rocket", 200);
		Assert.Equal(0.95, Health, 3);
		Hit("water", 200);
		Assert.False(save.activeSelf);
		Host.Run(1);
		Assert.True(d.losingConds.activeSelf);
	}

	[Fact]
	public void Save_me_no_blows_the_helicopter_up()
	{
		Copter();
		Hit("Enemy Helicopter");
		// x 0 at half height points to the left of Yes, where the No box sits.
		Input.mousePosition = new Vector3(0, 240, 0);
		Host.Frame();
		Assert.False(save.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// The explosion part gaining a Rigidbody is taken as the sign that the helicopter blew up.
		Assert.NotNull(d.explosion[0].GetComponent<Rigidbody>());
	}

	[Fact]
	public void Without_global_retries_a_crash_explodes_at_once()
	{
		Copter();
		// With no global retries left, the dialog is skipped and the helicopter's collider is
		// turned off.
		PlayerPrefs.SetInt("GlobalRetry", 0);
		Hit("Environment");
		Assert.False(save.activeSelf);
		Assert.False(d.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void Hitting_water_blows_the_helicopter_apart_then_loads_game_over()
	{
		heli = Obj("heli", tag: "Heli");
		heli.AddComponent<AudioSource>();
		heli.AddComponent<SphereCollider>().isTrigger = true;
		heli.AddComponent<Text>();
		HeliDest h = heli.AddComponent<HeliDest>();
		h.tm = heli.AddComponent<timer>();
		h.tm.seconds = 42;
		h.heliparts = new[] { Obj("blade", 0, 1) };
		h.explosion = Host.Prefab(Obj("boom"));
		h.gameover = Obj("over");
		h.gameover.AddComponent<AudioSource>();
		PlayerPrefs.SetString("GameOver", "LevelComplete");
		// While GameOver holds "LevelComplete", a crash spawns no explosion clone. Once it is
		// "None", water spawns one.
		Hit("Environment");
		Assert.Null(GameObject.Find("boom(Clone)"));

		PlayerPrefs.SetString("GameOver", "None");
		Hit("water");
		Assert.NotNull(GameObject.Find("boom(Clone)"));
		// At 1.4 s the part has risen above its start height of 1 and no level is loaded yet. By
		// 1.6 s "Game Over" is loaded, the reason "Crash" is stored, and the timer's 42 seconds is
		// saved as Time.
		Host.Run(1.4f);
		Assert.True(h.heliparts[0].transform.position.y > 1);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(42, PlayerPrefs.GetInt("Time"));
	}

	[Fact]
	public void Leaving_the_play_area_halts_the_vehicles_and_counts_down_to_game_over()
	{
		// Two waypoints at z 10 and z 20 form the route shared by the car and the van.
		Transform route = Obj("route").transform;
		Obj("w", 0, 0, 10, route);
		Obj("w", 0, 0, 20, route);
		Waypoints car = Obj("car").AddComponent<Waypoints>();
		Waypoints_Ultay van = Obj("van").AddComponent<Waypoints_Ultay>();
		car.next0 = van.next0 = route;
		Area();
		Triggers t = area.AddComponent<Triggers>();
		t.countDown = down; t.warning = t.messaage = Obj("warning");
		t.cripol_o = new[] { car.gameObject };
		t.cripol_t = new[] { van.gameObject };
		Host.Frame();
		// Leaving the area records "Zone", shows the countdown and halts both vehicles.
		Fly(100);
		Assert.Equal("Zone", PlayerPrefs.GetString("GameOver"));
		Assert.True(down.activeSelf);
		Assert.False(car.enabled);
		Assert.False(van.enabled);

		// After 5 s outside, flying back in clears the reason to "None" and lets the car drive
		// again.
		Host.Run(5);
		Fly(0);
		Assert.Equal("None", PlayerPrefs.GetString("GameOver"));
		Assert.True(car.enabled);

		PlayerPrefs.SetInt("AdColony", 1);
		// 9.9 s outside is still short of the 10 s countdown. The next 0.2 s crosses it, printing
		// only the interstitial load line, showing the game over panel and pausing play.
		Fly(100, 9.9f);
		Assert.False(timer.gameover.activeSelf);
		Assert.Equal("AdMob: load interstitial (False)\n", Captured(() => Host.Run(0.2f)));
		Assert.True(timer.gameover.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Boundries_count_down_outside_and_reset_inside()
	{
		Area();
		Boundries b = area.AddComponent<Boundries>();
		b.countDown = down; b.warning = b.messaage = Obj("warning");
		Host.Frame();
		// After 5 s outside, the text shows 5 (10 − 5). Going back in hides the countdown and
		// restores it to 10.
		Fly(100, 5);
		Assert.Equal("5", down.GetComponent<Text>().text);
		Fly(0);
		Assert.False(down.activeSelf);
		Assert.Equal(10, timer.seconds);
	}
}
