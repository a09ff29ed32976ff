/*
 * Each test builds one or two chase cars with Car<T>, runs the scene through Host.Run or
 * Host.Frame, and then checks waypoint progress, the health bar, PlayerPrefs and
 * Application.loadedLevelName. Car<T> gives every car a timer at 42 s, an explosion manager, a
 * health manager and a child route of trigger waypoints. Route cars end the game in two ways: the
 * car reaches its last waypoint and escapes, or a police car is blown up. Both paths write Time
 * and GameOver to PlayerPrefs before the scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Chase vehicles on their routes, their damage and explosion.</summary>
public class VehicleTests : Scene
{
	/// <summary>A chase car at z, which can explode, on a route of trigger waypoints; timer at 42 s.</summary>
	static T Car<T>(float z, params float[] route) where T : MonoBehaviour, new()
	{
		// The escaped object starts out inactive, so tests can tell when the car finishes its
		// route because this object becomes active.
		GameObject car = Obj("car", z: z), escaped = Obj("escaped");
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		Explosion_Manager e = car.AddComponent<Explosion_Manager>();
		// The timer is added to the same object as a Text, because the test expects the two to
		// share a GameObject.
		e.tm = Obj("timer").AddComponent<Text>().gameObject.AddComponent<timer>();
		e.tm.seconds = 42;
		// Both fields share one empty array, so the explosion has no extra objects to show or
		// hide.
		e.explosion = e.toDisable = new GameObject[0];
		Health_Manager h = car.AddComponent<Health_Manager>();
		h.health = Obj("bar");
		// A single prefab serves as both the hit effect and the explosion effect.
		h.hittingFx = e.explosionFx = Host.Prefab(Obj("fx"));
		escaped.AddComponent<AudioSource>();
		escaped.SetActive(false);
		// dynamic lets this helper set next0 and crimnalEscaped on whichever route type T is,
		// because MonoBehaviour does not declare these fields.
		dynamic w = car.AddComponent<T>();
		w.next0 = Obj("route").transform;
		// Waypoints become children of the route in the order they are listed. Each one is a
		// scaled trigger box, so the car passes through it instead of stopping against it.
		foreach (float p in route) Obj("wp", z: p, parent: w.next0, scale: 2).AddComponent<BoxCollider>().isTrigger = true;
		w.crimnalEscaped = escaped;
		return w;
	}

	[Fact]
	public void Chase_car_drives_its_grounded_route_in_order_and_escapes_to_game_over_in_3_s()
	{
		Waypoints w = Car<Waypoints>(0, 10, 20, 30);
		// The route parent is raised to y 5 before WPSetting is added.
		w.next0.position = Vector3.up * 5;
		w.next0.gameObject.AddComponent<WPSetting>();
		// The ground is a 100-unit box centred at y -50, so its top is at y 0. The roof stands
		// over z 30 and is not tagged Environment.
		Obj("ground", y: -50, tag: "Environment", scale: 100).AddComponent<BoxCollider>();
		Obj("roof", 0, 3, 30).AddComponent<BoxCollider>();
		w.speed = 10;
		Host.Run(1);
		// Child 1 (z 20) is expected to drop to the ground top at y 0, and child 2 (z 30), under
		// the roof, is expected to keep y 5.
		Assert.Equal(0, w.next0.GetChild(1).position.y);
		Assert.Equal(5, w.next0.GetChild(2).position.y);
		Assert.Equal(1, w.waypoint);
		Host.Run(0.9f);
		Assert.True(w.crimnalEscaped.activeSelf);
		Assert.True(w.crimnalEscaped.audio.isPlaying);
		// The scene should change from the escape to Game Over between 2.9 and 3.1 s later.
		Host.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal(42, PlayerPrefs.GetInt("Time"));
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void Reverse_car_drives_its_route_backward_and_brakes_while_a_Collider_is_ahead()
	{
		// The children are listed as 30, 20, 10. After 1 s at speed 10 the car has only reached z
		// 10, so waypoint being 1 shows that the route is walked from its last child backward.
		Waypoints_Ultay w = Car<Waypoints_Ultay>(0, 30, 20, 10);
		w.speed = 10;
		w.wheelCollders = new Transform[3];
		for (int i = 0; i < 3; i++) w.wheelCollders[i] = Obj("wheel", parent: w.transform, scale: .5f).AddComponent<WheelCollider>().transform;
		// The block tagged Collider sits at z 15, between the first reached waypoint and the next
		// one.
		BoxCollider block = Obj("block", z: 15, tag: "Collider").AddComponent<BoxCollider>();
		Host.Run(1);
		float z = w.transform.position.z;
		Assert.Equal(1, w.waypoint);
		// While the block is ahead, the car is expected to brake its wheels with torque 4 and not
		// move at all during the next second.
		Assert.Equal(4, w.wheelCollders[2].GetComponent<WheelCollider>().brakeTorque);
		Host.Run(1);
		Assert.Equal(z, w.transform.position.z);
		// Disabling the block clears the path, so the car can finish its route.
		block.enabled = false;
		Host.Run(1.5f);
		Assert.True(w.crimnalEscaped.activeSelf);
	}

	[Fact]
	public void Shooting_a_criminal_car_down_pays_counts_a_rescue_and_moves_arrow_and_marker_on()
	{
		Camera cam = Obj("camera", tag: "MainCamera").AddComponent<Camera>();
		// The target car sits at z 20, where the three shots below are created.
		Waypoints w = Car<Waypoints>(20, 60, 70);
		GameObject car = w.gameObject, car2 = Obj("car2", 5, 0, 30);
		Obj("body", 5, 0, 30, Obj("model", 5, 0, 30, car2.transform).transform).AddComponent<Renderer>();
		car2.SetActive(false);
		Explosion_Manager e = w.GetComponent<Explosion_Manager>();
		// Destroying this car should add 10 s to the timer, taking it from 42 to 52.
		e.increamentTime = 10;
		e.count = Obj("score").AddComponent<TextMesh>().gameObject.AddComponent<RescueCount>();
		e.count.TotalRescueCount = 2;
		Rescuer_Look look = e.count.look = Obj("arrow").AddComponent<Rescuer_Look>();
		look.total = 2;
		look.peoples = new[] { car, car2 };
		// One array is used for both police and paths.
		look.police = look.paths = new[] { Obj("cop and path"), Obj("cop and path 2") };
		(look.next = Obj("next")).AddComponent<AudioSource>();
		GUITexture marker = Obj("marker").AddComponent<GUITexture>();
		e.xhair = look.hair = marker.gameObject.AddComponent<csCrossHair>();
		// These are the expected health bar widths after each hit: a bullet takes 0.05, a rocket
		// 0.3, and the missile takes the rest.
		float[] left = { .95f, .65f, 0 };
		int i = 0;
		foreach (string t in new[] { "bullet", "rocket", "missile" })
		{
			Obj(t, z: 20, tag: t).AddComponent<BoxCollider>();
			Host.Frame();
			// The last argument compares the widths to 4 decimal places.
			Assert.Equal(left[i++], w.GetComponent<Health_Manager>().health.transform.localScale.x, 4);
		}
		Assert.False(car.activeSelf);
		Assert.False(w.enabled);
		Assert.Equal(20, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(52, e.tm.seconds);
		Assert.Equal(1, e.count.ResuedPeople);
		// The kill should reveal the next criminal car and the next object, and hide the first
		// path.
		Assert.True(car2.activeSelf && look.next.activeSelf && !look.paths[0].activeSelf);
		// The marker is expected to follow car2 in viewport coordinates.
		Assert.Equal(cam.WorldToViewportPoint(car2.transform.position), marker.transform.position);
		// The position z -30 puts car2 behind the camera, and the marker should then switch off.
		car2.transform.position = new Vector3(0, 0, -30);
		Host.Frame();
		Assert.False(marker.enabled);
		// A second hit on a car that is already destroyed must not pay again, so Earning stays at
		// 20.
		car.GetComponent<Health_Manager>().decreaseHealth(1);
		Assert.Equal(20, PlayerPrefs.GetInt("Earning"));
	}

	[Fact]
	public void Blowing_up_a_police_car_stops_its_reverse_route_and_ends_the_game_after_2_s()
	{
		Waypoints_Ultay w = Car<Waypoints_Ultay>(0, 30, 20, 10);
		Explosion_Manager e = w.GetComponent<Explosion_Manager>();
		// police and apposite mark this car as one whose destruction ends the game.
		e.police = e.apposite = true;
		(e.gameover = Obj("game over")).AddComponent<AudioSource>();
		// GameOver is reset first, so a Crash value later can only come from this run.
		PlayerPrefs.SetString("GameOver", "None");
		// One frame runs before the damage, so the components have started.
		Host.Frame();
		w.GetComponent<Health_Manager>().decreaseHealth(1);
		Assert.False(w.enabled);
		Assert.True(e.gameover.audio.isPlaying);
		Assert.Equal(42, PlayerPrefs.GetInt("Time"));
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		// This time the scene should change to Game Over between 1.9 and 2.1 s after the
		// explosion.
		Host.Run(1.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Application.loadedLevelName);
	}
}
