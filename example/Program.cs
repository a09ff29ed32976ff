// The start: does Unity's part for one small land-rescue level built from the game's own scripts
// on the Unity stand-in, flies the helicopter to the drop zone and prints how the rescue goes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameObject Make(string name, Vector3 position, Vector3 scale, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = position;
		o.transform.localScale = scale;
		return o;
	}

	static void Main()
	{
		Host.Reset();
		Application.loadedLevelName = "Level2";
		Application.loadedLevel = 2;

		// The helicopter, flown with the altitude buttons (the "Control" pref is unset).
		GameObject heli = Make("heli", new Vector3(0, 10, 0), new Vector3(2, 2, 4));
		heli.tag = "Player";
		heli.AddComponent<BoxCollider>();
		heli.AddComponent<Rigidbody>().isKinematic = true;
		Helicopter_Physics physics = heli.AddComponent<Helicopter_Physics>();
		physics.tiltButton = new GameObject("tilt");
		physics.uup = new GameObject("altitude up");
		physics.dn = new GameObject("altitude down");

		GameObject heck = Make("heck", new Vector3(0, 20, -25), Vector3.one);
		heck.tag = "MainCamera";
		heck.AddComponent<Camera>();
		SmoothFollow follow = heck.AddComponent<SmoothFollow>();
		follow.target = heli.transform;
		physics.jsSF = follow;

		// The play area, which the helicopter starts inside.
		GameObject area = Make("play area", Vector3.zero, new Vector3(1000, 1000, 1000));
		area.AddComponent<BoxCollider>().isTrigger = true;
		area.AddComponent<AudioSource>();
		Triggers triggers = area.AddComponent<Triggers>();
		triggers.countDown = new GameObject("countdown");
		triggers.countDown.AddComponent<Text>();
		contDownTimer countdown = triggers.countDown.AddComponent<contDownTimer>();
		countdown.countDown = triggers.countDown;
		countdown.gameover = new GameObject("game over");
		triggers.warning = new GameObject("warning");
		triggers.messaage = new GameObject("message");
		triggers.cripol_o = new GameObject[0];
		triggers.cripol_t = new GameObject[0];

		// The score board, its arrow and the level timer.
		GameObject board = new GameObject("score board");
		board.tag = "ScoreBoard";
		board.AddComponent<TextMesh>();
		board.AddComponent<Animation>();
		board.AddComponent<AudioSource>();
		RescueCount count = board.AddComponent<RescueCount>();
		count.TotalRescueCount = 2;
		count.missionCompleted = new GameObject("mission complete");
		count.missionCompleted.AddComponent<AudioSource>();
		count.missionCompleted.SetActive(false);
		count.look = new GameObject("arrow").AddComponent<Rescuer_Look>();
		count.look.total = 2;
		GameObject clock = new GameObject("timer");
		clock.AddComponent<Text>();
		count.tm = clock.AddComponent<timer>();

		// The joypad: its camera looks at the forward ("up") and back ("down") buttons.
		GameObject joypad = Make("joypad", new Vector3(0, 1000, 0), Vector3.one);
		joypad.AddComponent<Camera>();
		Controls controls = joypad.AddComponent<Controls>();
		controls.ParentHingeJoint = heli;
		controls.up = Make("up", new Vector3(0, 1000, 5), Vector3.one, joypad.transform);
		controls.down = Make("down", new Vector3(0, 1002, 5), Vector3.one, joypad.transform);
		foreach (GameObject button in new[] { controls.up, controls.down })
		{
			button.AddComponent<SpriteRenderer>();
			button.AddComponent<BoxCollider>();
		}
		Make("touch", new Vector3(0, 1000, 0), Vector3.one, joypad.transform).AddComponent<Touchcontrols>().physicsEngine = heli;

		// The drop zone ahead, and two people on either side of it with triggers that reach it.
		GameObject landing = Make("landing", new Vector3(0, 10, 80), Vector3.one);
		GameObject zone = Make("drop zone", new Vector3(0, 10, 80), new Vector3(10, 10, 10), landing.transform);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		Helidropzone drop = zone.AddComponent<Helidropzone>();
		drop.physicsEngine = heli;
		drop.joypad = joypad;
		drop.scr = follow;
		drop.peoples = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject person = Make("person " + (i + 1), new Vector3(i == 0 ? -20 : 20, 10, 80), new Vector3(44, 4, 44));
			person.transform.LookAt(landing.transform.position);
			person.AddComponent<BoxCollider>().isTrigger = true;
			person.AddComponent<Animation>();
			Animation_Handler handler = person.AddComponent<Animation_Handler>();
			handler.rescue = count;
			handler.redBlip = new GameObject("blip " + (i + 1));
			handler.physicsEngine = heli;
			handler.joypad = joypad;
			handler.smf = follow;
			handler.arhandler = count.look;
			handler.tm = count.tm;
			drop.peoples[i] = person;
		}
		count.look.peoples = drop.peoples;

		// The scripts' own console lines are left out; this prints its own.
		TextWriter console = Console.Out;
		Console.SetOut(TextWriter.Null);
		Host.Frame();
		// The HUD starts the timer once the controls are on; there is no HUD here.
		count.tm.status = true;
		// A finger goes down on the forward button and stays there.
		Input.touches = new[] { new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), phase = TouchPhase.Began } };
		Host.Frame();
		Input.touches[0].phase = TouchPhase.Stationary;
		for (int second = 1; second <= 60 && Application.loadedLevelName != "Game Over"; second++)
		{
			Host.Run(1);
			console.WriteLine("{0,2} s  helicopter {1}  rescued {2}/{3}  timer {4}{5}", second, heli.transform.position,
				count.ResuedPeople, count.TotalRescueCount, count.tm.seconds, physics.physicsEnables ? "" : "  (landed, people walking to it)");
		}
		Console.SetOut(console);
		Console.WriteLine("Loaded level: {0}", Application.loadedLevelName);
		Console.WriteLine("GameOver={0} Time={1} Earning={2}", PlayerPrefs.GetString("GameOver"), PlayerPrefs.GetInt("Time"), PlayerPrefs.GetInt("Earning"));
	}
}
