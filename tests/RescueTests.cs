/*
 * Tests for rescues and level completion. Each test starts from a helicopter (scale 2, with a
 * collider) and a score board whose RescueCount needs two rescues. They cover landing rescues,
 * water rescues, checkpoint zones, altitude colouring and finish zones. The tests place objects so
 * that trigger colliders overlap, step time, and check the rescue count, earnings, timer, arrow
 * index and which controls are handed back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Land rescue, water rescue, checkpoints, level complete.</summary>
public class RescueTests : Scene
{
	/// <summary>
	/// The helicopter's physics component, shared by all tests through the constructor.
	/// </summary>
	Helicopter_Physics p;
	/// <summary>
	/// The rescue counter on the score board. It holds the target of two rescues, the timer and the
	/// guide arrow.
	/// </summary>
	RescueCount c;

	public RescueTests()
	{
		GameObject h = Obj("heli", tag: "Player", scale: 2);
		h.AddComponent<BoxCollider>();
		p = h.AddComponent<Helicopter_Physics>();
		// A single object serves as the tilt, up and down buttons.
		p.tiltButton = p.uup = p.dn = Obj("buttons");
		p.jsSF = Obj("heck").AddComponent<SmoothFollow>();
		p.jsSF.target = h.transform;
		GameObject b = Obj("board", tag: "ScoreBoard");
		b.AddComponent<TextMesh>();
		b.AddComponent<Animation>();
		b.AddComponent<AudioSource>();
		c = b.AddComponent<RescueCount>();
		c.TotalRescueCount = 2;
		c.missionCompleted = Obj("done");
		c.missionCompleted.AddComponent<AudioSource>();
		c.missionCompleted.SetActive(false);
		c.look = Obj("arrow").AddComponent<Rescuer_Look>();
		c.look.total = 2;
		// The arrow has two targets, so after the first rescue its index moves to 1.
		c.look.peoples = new[] { b, b };
		GameObject t = Obj("timer");
		t.AddComponent<Text>();
		c.tm = t.AddComponent<timer>();
	}

	/// <summary>
	/// Adds an altitude display to the helicopter. The display object has a text mesh and a
	/// controller with three children; the altitude test checks the second child.
	/// </summary>
	Altitude_Calculator Altimeter()
	{
		Altitude_Calculator a = p.gameObject.AddComponent<Altitude_Calculator>();
		a.physicsEngine = p.gameObject;
		a.altitude = Obj("altitude");
		a.altitude.AddComponent<TextMesh>();
		a.controller = Obj("controls");
		for (int i = 0; i < 3; i++) Obj("c", parent: a.controller.transform);
		return a;
	}

	/// <summary>
	/// Expectations after exactly one rescue: 1 person saved, 20 earned, 10 seconds on the timer,
	/// the arrow moved to the next target, and the given controls, physics and camera handed back.
	/// </summary>
	void Rescued(GameObject controls)
	{
		Assert.Equal(1, c.ResuedPeople);
		Assert.Equal(20, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(10, c.tm.seconds);
		Assert.Equal(1, c.look.i);
		Assert.True(controls.activeSelf);
		Assert.True(p.physicsEnables);
		Assert.True(p.jsSF.ready);
	}

	[Fact]
	public void Landing_in_the_drop_zone_walks_each_person_aboard_and_pays()
	{
		GameObject pad = Obj("joypad");
		Controls ctl = pad.AddComponent<Controls>();
		ctl.up = Obj("up", parent: pad.transform);
		ctl.down = Obj("down", parent: pad.transform);
		foreach (GameObject b in new[] { ctl.up, ctl.down })
		{
			b.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
			b.AddComponent<BoxCollider>();
		}
		Obj("touch", parent: pad.transform).AddComponent<Touchcontrols>().physicsEngine = p.gameObject;
		GameObject z = Obj("zone", parent: Obj("landing").transform, scale: 10);
		z.AddComponent<BoxCollider>().isTrigger = true;
		Helidropzone zone = z.AddComponent<Helidropzone>();
		zone.physicsEngine = p.gameObject; zone.joypad = pad; zone.scr = p.jsSF;
		zone.peoples = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// People stand at x 10.5 and x -12 with large trigger colliders, facing the origin, so
			// each one walks into the helicopter's reach.
			GameObject o = zone.peoples[i] = Obj("person", i == 0 ? 10.5f : -12, scale: 30);
			o.transform.LookAt(Vector3.zero);
			o.AddComponent<BoxCollider>().isTrigger = true;
			o.AddComponent<Animation>();
			Animation_Handler a = o.AddComponent<Animation_Handler>();
			a.rescue = c; a.redBlip = Obj("blip"); a.physicsEngine = p.gameObject; a.joypad = pad;
			a.smf = p.jsSF; a.arhandler = c.look; a.tm = c.tm;
		}
		Gameinterfacecontroller h = HudTests.Hud("Level2", 1);
		h.jsScript = p.jsSF;
		h.Onpowerchanged(1);
		// Although full power has been applied, physics stays off and the joypad stays hidden
		// while the helicopter sits in the drop zone.
		Assert.False(p.physicsEnables);
		Assert.False(pad.activeSelf);
		p.height = 0.5f;

		// Within 0.6 s the first person is aboard. The up button becomes fully opaque and the
		// height is reset to 0.
		Host.Run(0.6f);
		Rescued(pad);
		Assert.Equal(1, ctl.up.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, p.height);

		// Two seconds later the second person is also aboard. The arrow index stays at 1 after
		// this second rescue.
		Host.Run(2);
		Assert.True(h.pauseButton.activeSelf && h.time.seconds > 1);
		Assert.Equal(2, c.ResuedPeople);
		Assert.Equal(1, c.look.i);
	}

	[Fact]
	public void Hovering_over_the_water_lowers_the_officer_who_lifts_the_person_aboard()
	{
		p.transform.position = new Vector3(0, 14, 0);
		Altitude_Calculator alt = Altimeter();
		// With the helicopter at height 14 and the anchor at 19.85, the officer hanging from the
		// carrier reaches down to the person's water zone.
		alt.anchorPoint = Obj("anchor", 0, 19.85f);
		GameObject carrier = Obj("carrier", 0.4f, 10, -0.34f, alt.anchorPoint.transform);
		alt.anchorPoint.SetActive(false);
		GameObject officer = alt.officier = Obj("officer", 0, 3, 0, carrier.transform);
		officer.layer = 10;
		officer.AddComponent<Animation>();
		officer.AddComponent<BoxCollider>().isTrigger = true;
		officer.AddComponent<Heliwaterzone>();
		GameObject person = Obj("person");
		person.AddComponent<Animation>();
		person.AddComponent<SphereCollider>().isTrigger = true;
		CapsuleCollider lifted = person.AddComponent<CapsuleCollider>();
		lifted.isTrigger = true;
		// The person's capsule collider starts disabled.
		lifted.enabled = false;
		Obj("water", parent: person.transform, tag: "Water Zone", scale: 2).AddComponent<BoxCollider>().isTrigger = true;
		Animation_Handler_Water w = person.AddComponent<Animation_Handler_Water>();
		w.tBattached = Obj("hand", 0, 10, 0, carrier.transform);
		w.carrier = carrier; w.mainController = alt.controller; w.helicopterObject = w.altiCal = p.gameObject;
		w.rescue = c; w.redBlip = Obj("blip"); w.tm = c.tm; w.arhandler = c.look;
		// A copy of the person at x 20 is the second rescue, reached later by moving the
		// helicopter and the anchor over it.
		Object.Instantiate(person, new Vector3(20, 0, 0), Quaternion.identity);
		Host.Frame();
		// While the officer is down, the camera follows the officer and the controls are taken
		// away.
		Assert.Equal(officer.transform, p.jsSF.target);
		Assert.False(p.physicsEnables);
		Assert.False(alt.controller.activeSelf);

		Host.Run(3.5f);
		Rescued(alt.controller);
		Assert.Equal(p.transform, p.jsSF.target);
		p.transform.position = new Vector3(20, 11.5f, 0);
		alt.anchorPoint.transform.position = new Vector3(20, 17.35f, 0);
		Host.Run(3.5f);
		Assert.Equal(2, c.ResuedPeople);
	}

	[Fact]
	public void Altitude_is_red_below_10_green_to_20_yellow_above_and_hides_two_controls_below_1()
	{
		Altitude_Calculator alt = Altimeter();
		// The ground box spans y -2 to 0, so the altitude equals the helicopter's y. The colour is
		// red below 10, green from 10 through 20, and yellow above 20. For example, 9.9 is red, 20
		// is green and 20.1 is yellow. At y 0.5 the second control is hidden.
		Obj("ground", 0, -1, 0, tag: "Environment", scale: 2).AddComponent<BoxCollider>();
		foreach (float y in new[] { 0.5f, 9.9f, 10, 20, 20.1f })
		{
			p.transform.position = new Vector3(0, y, 0);
			Host.Frame();
			Assert.Equal(y < 10 ? Color.red : y > 20 ? Color.yellow : Color.green, alt.altitude.GetComponent<TextMesh>().color);
			Assert.Equal(y >= 1, alt.controller.transform.GetChild(1).gameObject.activeSelf);
		}
	}

	[Fact]
	public void Checkpoint_pays_adds_its_time_counts_a_rescue_and_moves_the_arrow_once()
	{
		Rescuer_Look look = c.look;
		// One pair of groups serves as people, police and paths. Group 2 starts hidden and holds a
		// car with a renderer.
		GameObject[] groups = look.peoples = look.police = look.paths = new[] { Obj("group 1"), Obj("group 2") };
		Obj("body", parent: Obj("car", parent: groups[1].transform).transform).AddComponent<Renderer>();
		groups[1].SetActive(false);
		look.next = Obj("next");
		look.next.AddComponent<AudioSource>();
		look.hair = Obj("marker").AddComponent<csCrossHair>();
		look.hair.gameObject.AddComponent<GUITexture>();
		GameObject z = Obj("zone");
		z.AddComponent<BoxCollider>().isTrigger = true;
		ZoneInCounter zone = z.AddComponent<ZoneInCounter>();
		// The zone adds 15 seconds. The timer starts from 0, so it then reads 15.
		zone.count = c; zone.tm = c.tm; zone.IncrementedTime = 15;
		Host.Frame();
		Assert.Equal(1, c.ResuedPeople);
		Assert.Equal(20, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(15, c.tm.seconds);
		Assert.Equal(1, look.i);
		Assert.True(groups[1].activeSelf);

		// Leaving the zone and entering it again does not count a second rescue.
		p.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		p.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Equal(1, c.ResuedPeople);
	}

	[Fact]
	public void Last_rescue_completes_the_mission_and_loads_game_over_3_seconds_later()
	{
		PlayerPrefs.SetString("GameOver", "None");
		// The timer is running at 42 seconds when the second rescue is reached.
		c.tm.seconds = 42;
		c.tm.status = true;
		c.ResuedPeople = 2;
		Host.Frame();
		Assert.True(c.missionCompleted.activeSelf);
		Assert.Equal(42, PlayerPrefs.GetInt("Time"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		// The timer stops at completion and holds 42. Game Over is loaded after 3 seconds: not yet
		// at 2.9 s, but by 3.1 s.
		Host.Run(2.9f);
		Assert.Equal(42, c.tm.seconds);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void Completion_keeps_a_result_already_set()
	{
		c.ResuedPeople = 2;
		PlayerPrefs.SetString("GameOver", "Zone");
		Host.Frame();
		// A result already stored is left as it is, and no time is recorded.
		Assert.Equal("Zone", PlayerPrefs.GetString("GameOver"));
		Assert.False(PlayerPrefs.HasKey("Time"));
	}

	[Fact]
	public void Finish_zone_and_end_zone_complete_the_level_at_once()
	{
		c.tm.seconds = 42;
		p.gameObject.AddComponent<HeliDest>().tm = c.tm;
		GameObject finish = Obj("finish", 10);
		finish.AddComponent<BoxCollider>().isTrigger = true;
		finish.AddComponent<FinishZone>().tm = c.tm;
		Obj("end", 20, tag: "Endzone").AddComponent<BoxCollider>();
		// Each position is tested from cleared preferences and no loaded level, so each zone has
		// to complete the level by itself.
		foreach (float x in new[] { 10f, 20f })
		{
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			p.transform.position = new Vector3(x, 0, 0);
			Host.Frame();
			Assert.Equal("Game Over", Application.loadedLevelName);
			Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
			Assert.Equal(42, PlayerPrefs.GetInt("Time"));
		}
	}
}
