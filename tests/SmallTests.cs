/*
 * Tests for the minimap blips and the small single-purpose behaviours. They cover hiding people on
 * trigger, writing text when a touch ends, visibility and position logs, icon scaling near a
 * sphere, scaling by distance, and a blur value driven by held buttons. Each test places objects
 * at chosen positions, steps frames or time, and checks transforms, activity, component presence
 * or the captured console output.
 */
using UnityEngine;
using Xunit;

/// <summary>The minimap, and the small behaviours.</summary>
public class SmallTests : Scene
{
	[Fact]
	public void Minimap_puts_a_blip_ahead_of_a_turned_target_straight_up_and_keeps_far_ones_inside()
	{
		GameObject heli = Obj("heli");
		// The target is turned 90° so it faces +x. A car 30 units along x is then straight ahead,
		// drawn 30 up on the map and 0 across.
		heli.transform.eulerAngles = new Vector3(0, 90, 0);
		GameObject map = Obj("map");
		map.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
		map.AddComponent<Minimap>().target = heli.transform;
		// The truck 400 units off is kept inside the 100-wide map, at 50 across, which is the
		// map's half width.
		RectTransform ahead = Blip("ahead", map, Obj("car", 30, 0, 0)), far = Blip("far", map, Obj("truck", 0, 5, -400));
		Host.Run(0.04f);
		Assert.Equal(0, ahead.localPosition.x, 3);
		Assert.Equal(30, ahead.localPosition.y, 3);
		Assert.Equal(50, far.localPosition.x, 3);
		Assert.Equal(0, far.localPosition.y, 3);
	}

	/// <summary>
	/// Adds a blip under the map that tracks the given target, and returns its RectTransform for
	/// position checks.
	/// </summary>
	static RectTransform Blip(string name, GameObject map, GameObject target)
	{
		GameObject b = Obj(name, parent: map.transform);
		RectTransform r = b.AddComponent<RectTransform>();
		b.AddComponent<Blip>().target = target.transform;
		return r;
	}

	[Fact]
	public void Small_behaviours_hide_people_write_on_touch_end_and_report_what_they_see()
	{
		GameObject loader = Obj("loader");
		loader.AddComponent<BoxCollider>().isTrigger = true;
		loader.AddComponent<LoadPeople>();
		// The tagged person overlaps the loader's trigger and is hidden. The untagged walker also
		// overlaps it but stays active.
		GameObject person = Obj("person", 0.5f, tag: "People");
		person.AddComponent<BoxCollider>();
		GameObject walker = Obj("walker", -0.5f);
		walker.AddComponent<BoxCollider>();
		GameObject toucher = Obj("toucher", 50);
		toucher.AddComponent<TextMesh>();
		toucher.AddComponent<Toucher>();
		GameObject cam = Obj("camera", 100, tag: "MainCamera");
		cam.AddComponent<Camera>();
		GameObject car = Obj("car", 100, 0, 20);
		car.AddComponent<Renderer>();
		car.AddComponent<SpriteRenderer>();
		car.AddComponent<BoxCollider>();
		Obj("tower", 100).AddComponent<Watch_Tower>().car = car;
		Obj("checker", 100, 0, 5).AddComponent<Raycast_Check>();
		Obj("position", 200).AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		GameObject.Find("position").AddComponent<Position>();

		string log = Captured(() => Host.Frame());
		Assert.False(person.activeSelf);
		Assert.True(walker.activeSelf);
		Assert.Contains("I am visible(0.5, 0.5, 20.0)", log);
		Assert.Contains("(0.0, 0.5, 0.0)", log);
		Assert.Empty(Host.errors);
		Assert.Equal("", toucher.GetComponent<TextMesh>().text);

		// A touch that only moves writes nothing. Text appears once a touch in the list ends.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Host.Frame();
		Assert.Equal("", toucher.GetComponent<TextMesh>().text);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved }, new Touch { phase = TouchPhase.Ended } };
		Host.Frame();
		Assert.Equal("I am clicked", toucher.GetComponent<TextMesh>().text);

		car.transform.position = new Vector3(100, 0, -20);
		Assert.DoesNotContain("I am visible", Captured(() => Host.Frame()));
	}

	[Fact]
	public void Screen_distance_grows_and_becomes_clickable_near_the_sphere_then_shrinks_back()
	{
		GameObject sphere = Obj("sphere", 0.5f);
		GameObject icon = Obj("icon", scale: 0.7f);
		ScreenDistance d = icon.AddComponent<ScreenDistance>();
		d.sphere = sphere;
		// Near the sphere the icon grows to 1 in x and keeps 0.7 in z. It becomes clickable and
		// gains a BoxCollider.
		Host.Run(0.1f);
		Assert.Equal(1, icon.transform.localScale.x, 3);
		Assert.Equal(0.7f, icon.transform.localScale.z, 3);
		Assert.True(d.clickable);
		Assert.NotNull(icon.GetComponent<BoxCollider>());
		// At distance 5 the icon shrinks back to 0.7 and loses the collider.
		sphere.transform.position = new Vector3(5, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(0.7f, icon.transform.localScale.x, 3);
		Assert.False(d.clickable);
		Assert.Null(icon.GetComponent<BoxCollider>());
	}

	[Fact]
	public void Size_handler_scales_what_enters_by_its_distance_from_the_child()
	{
		GameObject handler = Obj("handler");
		handler.AddComponent<BoxCollider>().isTrigger = true;
		handler.AddComponent<SizeHandler>();
		Obj("child", parent: handler.transform);
		GameObject near = Obj("near", 0.3f);
		near.AddComponent<BoxCollider>();
		// An object entering at distance 0.3 is scaled to 1.3. Reset to scale 1 and moved to 0.45,
		// it scales to 1.1.
		Host.Run(0.06f);
		Assert.Equal(1.3f, near.transform.localScale.x, 3);

		near.transform.position = new Vector3(0.45f, 0, 0);
		near.transform.localScale = Vector3.one;
		Host.Run(0.06f);
		Assert.Equal(1.1f, near.transform.localScale.x, 3);
	}

	[Fact]
	public void Blur_control_raises_and_lowers_the_blur_with_up_and_down_and_shows_it()
	{
		GameObject plane = Obj("plane");
		plane.AddComponent<Renderer>();
		plane.AddComponent<BlurControl>();
		// Holding Up for 1 second raises the blur to about 1. The GUI text ends with the current
		// value.
		Input.buttonsHeld.Add("Up");
		Host.Run(1);
		float up = plane.renderer.material.GetFloat("_blurSizeXY");
		Assert.Equal(1, up, 2);
		Assert.EndsWith("Current value: " + up, GUI.lastTextArea);
		Input.buttonsHeld.Clear();
		Input.buttonsHeld.Add("Down");
		// Holding Down for 2 seconds brings the blur to exactly 0, so it stops at 0 rather than
		// going below.
		Host.Run(2);
		Assert.Equal(0, plane.renderer.material.GetFloat("_blurSizeXY"));
	}
}
