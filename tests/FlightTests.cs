/*
 * Tests for helicopter flight by buttons, tilt and the touch joypad, and for the follow camera,
 * camera rotation and health bars. Heli builds a helicopter at height 10 with a Rigidbody, its
 * tilt and altitude button objects, and a SmoothFollow camera aimed at it. At builds one touch for
 * a frame, and the tests advance time with Host.Frame and Host.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Flight and camera.</summary>
public class FlightTests : Scene
{
	Helicopter_Physics Heli()
	{
		GameObject h = Obj("heli", 0, 10, 0, tag: "Heli");
		h.AddComponent<Rigidbody>();
		h.AddComponent<AudioSource>();
		Helicopter_Physics p = h.AddComponent<Helicopter_Physics>();
		p.tiltButton = Obj("tilt"); p.uup = Obj("up"); p.dn = Obj("down");
		p.jsSF = Obj("heck").AddComponent<SmoothFollow>();
		p.jsSF.target = h.transform;
		return p;
	}

	/// <summary>
	/// Gives a single-touch array. x 400 is the horizontal centre of the default 800-wide screen.
	/// </summary>
	static Touch[] At(float x, float y, TouchPhase phase) { return new[] { new Touch { position = new Vector2(x, y), phase = phase } }; }

	[Fact]
	public void Helicopter_flies_by_buttons_and_tilt_and_stops_when_braked()
	{
		Helicopter_Physics p = Heli();
		Central_Control c = Obj("control").AddComponent<Central_Control>();
		c.phy = p; c.smf = p.jsSF;
		c.count_missile = c.count_guided_missile = Obj("n").AddComponent<Text>();
		c.count_missile.text = "0";
		c.nosEffects = new[] { Obj("nos") };
		Host.Frame();
		// With no Control pref set, the altitude buttons are shown and the tilt button is hidden.
		Assert.True(p.uup.activeSelf && !p.tiltButton.activeSelf);
		// One second of backward flight must take z below -1.
		c.heli_backward();
		Host.Run(1);
		Assert.True(p.transform.position.z < -1);
		c.heli_stop();
		c.heli_forward();
		// Flying forward and climbing while tilted 0.2 on x for 4 s must end past x 10, z 5 and y
		// 30, with a heading between 30° and 90° and the camera angle at 30.
		p.increase_altitude_d();
		Input.acceleration = new Vector3(0.2f, 0, 0);
		Host.Run(4);
		Vector3 at = p.transform.position;
		Assert.True(at.x > 10 && at.z > 5 && at.y > 30);
		Assert.InRange(p.transform.eulerAngles.y, 30, 90);
		Assert.Equal(30, p.jsSF.angle);
		// After resetting the tilt, releasing climb and pressing boost, horizontals is 0, the
		// boost effect shows and the camera pulls back beyond 25.
		c.resetAccelometer();
		p.increase_altitude_u();
		c.nos_Down();
		Host.Run(1);
		Assert.Equal(0, p.horizontals);
		Assert.True(c.nosEffects[0].activeSelf && p.jsSF.distance > 25);
		c.nos_Up();
		Assert.False(c.nosEffects[0].activeSelf || p.vertical != 0);
		p.decrease_altitude_d();
		// functionBrakes(false) holds the position fixed for a second. functionBrakes(true) then
		// lets the helicopter sink over 3 s.
		p.functionBrakes(false);
		at = p.transform.position;
		Host.Run(1);
		Assert.Equal(at, p.transform.position);
		p.functionBrakes(true);
		Host.Run(3);
		Assert.True(p.transform.position.y < at.y);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Tilt_turns_in_bands_and_with_Control_pref_1_climbs_or_sinks()
	{
		// Control pref 1 switches to tilt steering: the tilt button shows and the down button
		// hides.
		PlayerPrefs.SetInt("Control", 1);
		Input.acceleration = new Vector3(0, 0, -0.18f);
		Helicopter_Physics p = Heli();
		Host.Frame();
		Assert.True(p.tiltButton.activeSelf && !p.dn.activeSelf);
		// Each row holds accel x, accel z, expected horizontals, camera angle and height. For
		// example, x 0.03 stays at 0, x 0.07 gives 0.2 with angle 30, and -0.07 gives -0.2 with
		// angle -10. For z, -0.25 climbs at 0.5, -0.1 and -0.4 sink at -0.5, and -0.18 and -0.19
		// hold at 0. With z 0.1, x 0.14 gives no turn at all.
		float[,] tilt = { { 0.14f, -0.18f, 0.9f, 30, 0 }, { 0.1f, -0.18f, 0.5f, 30, 0 }, { 0.07f, -0.18f, 0.2f, 30, 0 },
			{ 0.03f, -0.18f, 0, 0, 0 }, { -0.07f, -0.18f, -0.2f, -10, 0 }, { -0.1f, -0.18f, -0.5f, -30, 0 },
			{ -0.14f, -0.18f, -0.9f, -30, 0 }, { 0, -0.25f, 0, 0, 0.5f }, { 0, -0.18f, 0, 0, 0 }, { 0, -0.1f, 0, 0, -0.5f },
			{ 0, -0.4f, 0, 0, -0.5f }, { 0.14f, 0.1f, 0, 0, -0.5f }, { 0, -0.19f, 0, 0, 0 } };
		for (int i = 0; i < 13; i++)
		{
			Input.acceleration = new Vector3(tilt[i, 0], 0, tilt[i, 1]);
			Host.Frame();
			Assert.Equal(tilt[i, 2], p.horizontals);
			Assert.Equal(tilt[i, 3], p.jsSF.angle);
			Assert.Equal(tilt[i, 4], p.height);
		}
	}

	[Fact]
	public void Joypad_touches_set_forward_speed_and_tint_the_buttons()
	{
		Helicopter_Physics p = Heli();
		// The joypad camera is at y 1000. The up button is at y 1000, the down button at 1002 and
		// the boundries box at 998, all 5 in front of it.
		Controls k = Obj("joypad", 0, 1000, 0).AddComponent<Controls>();
		k.gameObject.AddComponent<Camera>();
		k.ParentHingeJoint = p.gameObject;
		k.up = Obj("up", 0, 1000, 5);
		k.down = Obj("down", 0, 1002, 5);
		SpriteRenderer u = k.up.AddComponent<SpriteRenderer>(), d = k.down.AddComponent<SpriteRenderer>();
		k.up.AddComponent<BoxCollider>(); k.down.AddComponent<BoxCollider>();
		Obj("boundries", 0, 998, 5).AddComponent<BoxCollider>();
		Host.Frame();
		// Each row holds touch y, phase (0 Began, 1 Moved, 3 Ended), expected vertical, up alpha
		// and down alpha. y 240 gives 1 with up dimmed to 0.3, y 410 gives -1 with down dimmed,
		// and a move to y 70 or an end gives 0 with both at 1.
		float[,] steps = { { 240, 0, 1, 0.3f, 1 }, { 410, 0, -1, 0.3f, 0.3f }, { 70, 1, 0, 1, 1 }, { 410, 0, -1, 1, 0.3f }, { 410, 3, 0, 1, 1 } };
		for (int i = 0; i < 5; i++)
		{
			Input.touches = At(400, steps[i, 0], (TouchPhase)steps[i, 1]);
			Host.Frame();
			Assert.Equal(steps[i, 2], p.vertical);
			Assert.Equal(steps[i, 3], u.color.a);
			Assert.Equal(steps[i, 4], d.color.a);
		}
		// ControlsReset must clear the height set by pressing climb.
		Touchcontrols t = k.gameObject.AddComponent<Touchcontrols>();
		t.physicsEngine = p.gameObject;
		p.increase_altitude_d();
		t.ControlsReset();
		Assert.Equal(0, p.height);
	}

	[Fact]
	public void Follow_camera_sits_behind_the_helicopter_in_the_view_cycled_on_vcam()
	{
		// The helicopter faces +x after a 90° yaw, so after 3 s the camera sits 24.77 behind it on
		// -x and at 21.1, which is 11.1 above the helicopter.
		Transform heli = Obj("heli", 0, 10, 0).transform;
		heli.Rotate(0, 90, 0);
		SmoothFollow f = Obj("heck").AddComponent<SmoothFollow>();
		f.target = heli;
		Parameters_touch v = Obj("ui", 0, 1000, 0).AddComponent<Parameters_touch>();
		v.camera = v.gameObject.AddComponent<Camera>();
		Obj("vcam", 0, 1000, 5).AddComponent<BoxCollider>();
		Host.Run(3);
		Assert.True(Vector3.Distance(new Vector3(-24.77f, 21.1f, 0), f.transform.position) < 0.1f);
		string seen = "";
		// B is a began touch on vcam and M a moved one. The began taps cycle the camera through
		// 90, 180, 270 and 0, with height 50 at 0. The fifth tap keeps 0 but returns the height to
		// 11.1, a move changes nothing, and the next tap goes to 90.
		foreach (char t in "BBBBBMB")
		{
			Input.touches = At(400, 240, t == 'M' ? TouchPhase.Moved : 0);
			Host.Frame();
			seen += PlayerPrefs.GetFloat("camera") + "/" + PlayerPrefs.GetFloat("camHeight") + " ";
		}
		Assert.Equal("90/11.1 180/11.1 270/11.1 0/50 0/11.1 0/11.1 90/11.1 ", seen);
		// With the camera at 90, the camera settles in front of the helicopter on +z, at (0, 21.1,
		// 24.77).
		Input.touches = new Touch[0];
		Host.Run(3);
		Assert.True(Vector3.Distance(new Vector3(0, 21.1f, 24.77f), f.transform.position) < 0.1f);
	}

	[Fact]
	public void Camera_and_ring_turn_by_the_x_pref_and_health_bars_face_the_camera()
	{
		GameObject cam = Obj("cam", 0, 0, -10, tag: "MainCamera");
		Obj("heli", tag: "Heli");
		cam.AddComponent<Camera>();
		cam.AddComponent<Camera_Rotation>();
		Origin o = Obj("origin").AddComponent<Origin>();
		o.numberofPoints = 1;
		o.obj = new[] { Obj("point", parent: o.transform) };
		HealthBar_Look bar = Obj("bar", 5).AddComponent<HealthBar_Look>();
		// x pref 1 for 1 s swings the camera 30° about the origin on radius 10: (−10·sin 30°, 0,
		// −10·cos 30°) = (−5, 0, −8.66). The ring point ends at radius 500 at 60°: (500·sin 60°,
		// 0, 500·cos 60°) = (433, 0, 250).
		PlayerPrefs.SetFloat("x", 1);
		Host.Run(1);
		Assert.True(Vector3.Distance(new Vector3(-5, 0, -8.66f), cam.transform.position) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(433, 0, 250), o.obj[0].transform.position) < 1);
		Assert.True(Quaternion.Angle(Quaternion.identity, o.obj[0].transform.rotation) < 0.1f);
		Assert.True(Quaternion.Angle(cam.transform.rotation, bar.transform.rotation) < 0.1f);
	}
}
