/*
 * These tests cover the missile panel, the HUD weapon switch, the enemy trooper and its gun, and
 * building damage. Shots are counted by their tag through All. Shot creates a tagged prefab with a
 * collider and a bullet script. Gun creates the main camera, a crosshair and one gun that fires
 * rocket shots, and it clears the static Enemy_Instantiater.filtered collection so that one test's
 * enemies do not carry over into another. Timing assertions use Host.Run, which advances the scene
 * by the given number of seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Player weapons, enemy guns, buildings.</summary>
public class WeaponTests : Scene
{
	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so a shot that has been destroyed or
	/// disabled drops out of every count.
	/// </summary>
	static GameObject[] All(string tag) => GameObject.FindGameObjectsWithTag(tag);

	/// <summary>
	/// The transform is returned because the gun's Bullet and Missile fields take a Transform. T
	/// picks the script the shot carries.
	/// </summary>
	static Transform Shot<T>(string tag) where T : csGunBullet, new()
	{
		GameObject s = Host.Prefab(Obj(tag, tag: tag));
		s.AddComponent<BoxCollider>();
		return s.AddComponent<T>().transform;
	}

	/// <summary>The main camera and a rocket gun that the crosshair aims.</summary>
	static csGun Gun()
	{
		// filtered is static, so without this clear it would keep state from earlier tests.
		Enemy_Instantiater.filtered.Clear();
		Obj("camera", tag: "MainCamera").AddComponent<Camera>();
		CrossHair hair = Obj("hair").AddComponent<CrossHair>();
		hair._crosshair = Host.Prefab(Obj("cross")).AddComponent<GUITexture>();
		hair.guns = new[] { Obj("gun", 5) };
		hair.damping = 5;
		csGun g = hair.guns[0].AddComponent<csGun>();
		g.hair = hair;
		// The gun fires from its own position.
		g.FirePoint = new[] { g.transform };
		g.Bullet = Shot<csGunBullet>("rocket");
		return g;
	}

	[Fact]
	public void Panel_fires_rockets_at_the_aimed_building_and_guided_missiles_only_with_a_lock()
	{
		csGun g = Gun();
		Obj("heli", tag: "Heli").AddComponent<AudioSource>();
		Central_Control c = Obj("panel").AddComponent<AudioSource>().gameObject.AddComponent<Central_Control>();
		(c.smf = Obj("follow").AddComponent<SmoothFollow>()).enabled = false;
		(c.count_missile = Obj("missiles").AddComponent<Text>()).text = "1";
		(c.count_guided_missile = Obj("guided").AddComponent<Text>()).text = "1";
		c.empty = new AudioClip();
		c.guns = new[] { Obj("guns") };
		c.missileShoot = g;
		csGuidedSystem s = c.check = c.guided_missile_script = Obj("launcher", 10, -1, 0).AddComponent<csGuidedSystem>();
		s.FirePoint = s.transform;
		s.transform.Rotate(0, -80, 0);
		s.Missile = Shot<csGuidedMissile>("missile");
		Enemy_Instantiater e = Obj("spawner").AddComponent<Enemy_Instantiater>();
		e.enabled = false;
		e.enemy = Host.Prefab(Obj("enemy", scale: 2)).AddComponent<BoxCollider>().gameObject;
		e.spawnPoints = new[] { Obj("far", 0, 0, 60).transform, Obj("near", 10, 0, 30).transform, Obj("behind", 0, 0, -9).transform };
		Building_Explosions b = Obj("building", 0, 8, 50, scale: 10).AddComponent<BoxCollider>().gameObject.AddComponent<Building_Explosions>();
		b.healthbar = Obj("bar");
		Host.Run(0.2f);
		// stopShooting is expected to hide the gun objects.
		c.stopShooting();
		Assert.False(c.guns[0].activeSelf);
		// No enemy is locked yet, so this call must not use up the guided missile. The count reads
		// 0 only after the later locked shot, which shows the missile was still there.
		c.fire_guided_missile();
		c.fireSimpleMissile();
		Assert.Equal("0", c.count_missile.text);
		Host.Run(0.6f);
		// The rocket is expected to hit the building, which is aimed at and stands at z 50.
		Assert.Equal(90, b.currentHealth);
		Assert.Null(c.audio.lastOneShot);
		// With the count already at 0, a second shot plays only the empty clip.
		c.fireSimpleMissile();
		Assert.Equal(c.empty, c.audio.lastOneShot);
		e.enabled = true;
		Host.Run(0.2f);
		// The gun at x 5 turns toward the enemy spawned at the near point (10, 0, 30), so its
		// forward x becomes positive.
		Assert.True(g.transform.forward.x > 0);
		c.fire_guided_missile();
		Assert.Equal("0", c.count_guided_missile.text);
		// The guided missile's target is expected to be the near spawn point.
		Assert.Equal(new Vector3(10, 0, 30), All("missile")[0].GetComponent<csGuidedMissile>().hair);
		Host.Run(1);
		Assert.Empty(All("missile"));
	}

	[Fact]
	public void HUD_switches_weapons_and_fires_each_until_its_count_is_0()
	{
		// Each HUD control gets a sound, an animation and a child Text label. The label shows that
		// weapon's count.
		GameObject Ui(string name)
		{
			GameObject o = Obj(name);
			o.AddComponent<AudioSource>();
			Obj("label", parent: o.transform).AddComponent<Text>();
			return o.AddComponent<Animation>().gameObject;
		}
		csGun g = Gun();
		Ui("top").tag = "blades";
		Ui("back").tag = "bblades";
		Gameinterfacecontroller hud = Obj("hud").AddComponent<Text>().gameObject.AddComponent<Gameinterfacecontroller>();
		// All of these HUD fields share one object, because this test only checks weapon
		// behaviour.
		hud.joypad = hud.pausepad = hud.pauseButton = hud.crossHair = hud.help = hud.Skip = Obj("controls");
		hud.time = hud.gameObject.AddComponent<timer>();
		hud.mat = hud.mat2 = new Material(null);
		(hud.jsScript = hud.gameObject.AddComponent<SmoothFollow>()).ready = true;
		hud.jsScript.enabled = false;
		// Missiles and guided missiles each start with one round.
		hud.count = hud.lmissileCount = 1;
		// The machine gun and the rocket are the same gun, so both fire rocket-tagged shots.
		hud.machineGun = hud.rocket = g;
		hud.guns = Ui("guns"); hud.missiles = Ui("missiles"); hud.gmissiles = Ui("gmissiles");
		hud.gun = Ui("gun"); hud.missile = Ui("missile"); hud.guidedsystem = Ui("guided");
		Host.Frame();
		hud.enableGameControls();
		hud.fireMachineGun();
		Host.Run(0.5f);
		hud.stopMachineGun();
		// Shots are counted when firing stops. The assertion on the next lines shows that more
		// than 2 were fired in 0.5 s.
		int shots = All("rocket").Length;
		Host.Run(0.5f);
		Assert.True(shots > 2);
		hud.weaponManager(2);
		Assert.False(hud.gun.activeSelf);
		Assert.True(hud.missiles.GetComponent<Animation>().IsPlaying("selectAmmo"));
		hud.fireMissile();
		// The label shows the remaining count with two digits.
		Assert.Equal("00", hud.missiles.transform.GetChild(0).GetComponent<Text>().text);
		hud.fireMissile();
		Assert.True(hud.missile.audio.isPlaying);
		// The empty second fire only plays a sound, so exactly one missile was added.
		Assert.Equal(shots + 1, All("rocket").Length);
	}

	[Fact]
	public void Trooper_closes_on_the_helicopter_and_fires_volleys_at_it_while_the_key_is_held()
	{
		Obj("heli", 0, 200, 100, tag: "Heli");
		Enemy_Tropper_Movement t = Obj("trooper", 30).AddComponent<Enemy_Tropper_Movement>();
		t.speed = 150;
		CsGun_Enemy g = t.gameObject.AddComponent<CsGun_Enemy>();
		// The trooper itself serves as the gun's aim.
		g.hair = t;
		g.FirePoint = new[] { Obj("left", 20, 1, 0, t.transform).transform, Obj("right", 40, 1, 0, t.transform).transform };
		g.Bullet = Shot<csGunBullet>("bullet");
		// The gun fires only while key A is held.
		Input.keysHeld.Add(KeyCode.A);
		Host.Run(0.5f);
		Input.keysHeld.Clear();
		GameObject[] shots = All("bullet");
		Host.Run(0.1f);
		// After the key is released, no new bullets appear over the next 0.1 s.
		Assert.Equal(shots, All("bullet"));
		// Two muzzles fire together, so the total is even.
		Assert.True(shots.Length > 6 && shots.Length % 2 == 0);
		Assert.True(shots[0].transform.position.y > 5);
		// The trooper is expected to stop 27 to 30 units from the point under the helicopter.
		Assert.InRange(Vector3.Distance(new Vector3(0, 0, 100), t.transform.position), 27, 30);
	}

	[Fact]
	public void Enemy_gun_casts_rays_from_its_muzzles_in_order_or_at_random_and_reloads_after_its_ammo()
	{
		CsGun_Enemy g = Obj("gun").AddComponent<CsGun_Enemy>();
		g.FirePoint = new[] { Obj("m0").transform, Obj("m1", 4).transform, Obj("m2", 8).transform };
		g.AttackType = CsGun_Enemy.AttackState.OrderAttack;
		g.BulletType = CsGun_Enemy.BulletState.Raycast;
		g.RaycastHitEffect = Host.Prefab(Obj("spark", tag: "spark"));
		// A zero delay lets the gun fire on every frame until its 4 rounds are gone.
		g.MaxFireDelayTime = 0;
		g.MaxBulletAmmo = 4;
		// The wall gives the rays a surface to hit, so sparks are created.
		Obj("wall", z: 20, scale: 20).AddComponent<BoxCollider>();
		Input.keysHeld.Add(KeyCode.A);
		// Muzzles sit at x 0, 4 and 8, so x/4 rounded gives the muzzle index. For example, a spark
		// at x 8 maps to index 2.
		int[] Hits() => All("spark").Select(o => (int)(o.transform.position.x / 4 + .5f)).ToArray();
		Host.Run(0.1f);
		// The fourth round wraps back to muzzle 0.
		Assert.Equal(new[] { 0, 1, 2, 0 }, Hits());
		Host.Run(1.9f);
		// While the gun reloads, no sparks remain from earlier hits.
		Assert.Empty(Hits());
		Host.Run(0.2f);
		// After reloading, order attack goes on from muzzle 1.
		Assert.Equal(1, Hits()[0]);
		g.AttackType = CsGun_Enemy.AttackState.RandomAttack;
		g.MaxBulletAmmo = 1000;
		var seen = new System.Collections.Generic.SortedSet<int>();
		for (int i = 0; i < 4; i++) { Host.Run(0.4f); seen.UnionWith(Hits()); }
		// Over 1.6 s of random attack, every muzzle is expected to fire at least once.
		Assert.Equal(new[] { 0, 1, 2 }, seen);
	}

	[Fact]
	public void Building_loses_half_per_particle_and_at_0_blows_up_blackened_once()
	{
		GameObject house = Obj("house");
		house.AddComponent<AudioSource>();
		house.AddComponent<Renderer>();
		Building_Explosions b = house.AddComponent<Building_Explosions>();
		b.healthbar = Obj("bar");
		b.explosionFx = Host.Prefab(Obj("fx", tag: "fx"));
		b.exlocation = house.transform;
		b.explosion = new GameObject[0];
		// Health starts at 1, so the first hit leaves 0.5, and the bar shows 0.5/100 = 0.005.
		b.currentHealth = 1;
		// kills is static, so it is reset before counting this building.
		Enemy_Instantiater.kills = 0;
		house.SendMessage("OnParticleCollision", house);
		Assert.Equal(.005f, b.healthbar.transform.localScale.x, 4);
		house.SendMessage("OnParticleCollision", house);
		house.SendMessage("OnParticleCollision", house);
		Assert.Equal(0, b.healthbar.transform.localScale.x);
		Assert.Equal(Color.black, house.renderer.material.color);
		// The third hit on a building that is already destroyed must not explode it again or add a
		// second kill.
		Assert.Single(All("fx"));
		Assert.Equal(1, Enemy_Instantiater.kills);
	}
}
