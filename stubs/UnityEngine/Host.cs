// Stand-in for Unity's player: the host side that Unity itself would be, not Unity API. It keeps
// the scene, runs frames (Awake, Start, FixedUpdate, physics messages, Update, Invoke and
// coroutines, LateUpdate, OnGUI, then due destroys), clones objects and prefabs, and clears the
// scene and PlayerPrefs between runs. A script's exception is logged and recorded, as Unity logs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator it;
			public double until;
			public int frame;
			public bool done;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static bool inFrame;
		internal static double now;
		static int frameCount;
		/// <summary>The exceptions that scripts threw during frames.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Marks an object as a prefab: it stays out of the scene, and its clones join it.</summary>
		public static GameObject Prefab(GameObject o) { o.prefab = true; return o; }

		/// <summary>Clears the scene, PlayerPrefs, input and time for the next run.</summary>
		public static void Reset()
		{
			objects.Clear(); routines.Clear(); invokes.Clear(); pending.Clear(); destroys.Clear(); touching.Clear(); errors.Clear();
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Time.timeScale = 1; Time.deltaTime = 0; now = 0; frameCount = 0;
			Application.loadedLevelName = ""; Application.loadedLevel = 0; Application.openedURL = null;
			AudioListener.volume = 1; Screen.sleepTimeout = SleepTimeout.SystemSetting; GUI.lastTextArea = null;
		}

		/// <summary>Runs frames of the given length for that many seconds of real time.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Frame(frame);
		}

		public static void Frame(float length = 0.02f)
		{
			inFrame = true;
			try
			{
				// FixedUpdate and the physics step run once per frame with that frame's length.
				// Unity runs them on its own fixed step, so zero or several times in a frame.
				Time.deltaTime = length * Time.timeScale;
				now += Time.deltaTime;
				frameCount++;
				foreach (MonoBehaviour m in pending.ToArray()) { pending.Remove(m); Wake(m); }
				StartNew();
				if (Time.deltaTime > 0)
				{
					Each("FixedUpdate");
					Move();
					Contacts();
				}
				StartNew();
				Each("Update");
				Resume();
				Each("LateUpdate");
				Each("OnGUI");
				foreach (KeyValuePair<Object, double> d in destroys.ToArray())
					if (now + 1e-6 >= d.Value) { destroys.Remove(d); Kill(d.Key); }
			}
			finally { inFrame = false; }
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) live.Add((MonoBehaviour)c);
			return live;
		}

		static bool Running(MonoBehaviour m) { return !m.Dead && m.enabled && m.gameObject.activeInHierarchy; }

		static void StartNew()
		{
			foreach (MonoBehaviour m in Live())
				if (m.awoken && !m.started && Running(m))
				{
					m.started = true;
					StartRoutine(m, null, Call(m, "Start", null) as IEnumerator);
				}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour m in Live()) if (m.started && Running(m)) Call(m, message, null);
		}

		/// <summary>Awake, when the behaviour's object is active; the host's own scene building waits for the next frame.</summary>
		internal static void Wake(MonoBehaviour m)
		{
			if (m.awoken || !m.gameObject.activeInHierarchy) return;
			// Unity calls Awake at once when a script is added to an active object. Here, outside
			// a frame, it waits for the start of the next frame.
			if (!inFrame) { if (!pending.Contains(m)) pending.Add(m); return; }
			m.awoken = true;
			Call(m, "Awake", null);
		}

		internal static void WakeTree(GameObject o)
		{
			if (!o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray()) if (c is MonoBehaviour) Wake((MonoBehaviour)c);
			foreach (Transform t in o.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		/// <summary>Calls a script's method by name, private or public, with or without its one argument.</summary>
		internal static object Call(MonoBehaviour m, string name, object arg)
		{
			string key = m.GetType().FullName + "." + name;
			MethodInfo mi;
			if (!methods.TryGetValue(key, out mi))
			{
				for (Type t = m.GetType(); mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (c.Name == name && c.GetParameters().Length <= 1 && (mi == null || c.GetParameters().Length == 1)) mi = c;
				methods[key] = mi;
			}
			if (mi == null) return null;
			try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, string name, IEnumerator it)
		{
			if (it == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner, name = name, it = it };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			r.frame = frameCount;
			bool more = false;
			try { more = r.it.MoveNext(); }
			catch (Exception e) { Fail(e); }
			if (!more) { r.done = true; return; }
			// Any yield other than WaitForSeconds, a nested Coroutine included, resumes on the
			// next frame, whereas Unity waits for a nested coroutine to finish.
			WaitForSeconds w = r.it.Current as WaitForSeconds;
			r.until = now + (w != null ? w.seconds : 0);
		}

		internal static void EndRoutinesOfInactive()
		{
			foreach (Routine r in routines) if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy) r.done = true;
		}

		static void Resume()
		{
			foreach (Routine r in invokes.ToArray())
				if (now + 1e-6 >= r.until) { invokes.Remove(r); if (!r.owner.Dead) Call(r.owner, r.name, null); }
			EndRoutinesOfInactive();
			foreach (Routine r in routines.ToArray())
				if (!r.done && r.frame < frameCount && now + 1e-6 >= r.until) Step(r);
			routines.RemoveAll(r => r.done);
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components) if (c is Collider && ((Collider)c).live) yield return (Collider)c;
		}

		static void Move()
		{
			foreach (GameObject o in objects.ToArray())
			{
				Rigidbody b = o.activeInHierarchy ? o.GetComponent<Rigidbody>() : null;
				if (b == null || b.isKinematic) continue;
				// Bodies move only by their velocity, damped by drag. Unlike Unity, there is no
				// gravity and no push-back from colliders.
				b.velocity *= Mathf.Clamp01(1 - b.drag * Time.deltaTime);
				b.transform.position += b.velocity * Time.deltaTime;
			}
		}

		/// <summary>Pairs that start to overlap get OnTriggerEnter or OnCollisionEnter; trigger pairs that part get OnTriggerExit.</summary>
		static void Contacts()
		{
			// Unlike Unity, messages go to any two overlapping colliders, with or without a
			// Rigidbody, and there is no OnTriggerStay, OnCollisionStay or OnCollisionExit.
			List<Collider> cs = new List<Collider>(Colliders());
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if (cs[i].gameObject != cs[j].gameObject && cs[i].Overlaps(cs[j])) now.Add(Tuple.Create(cs[i], cs[j]));
			foreach (Tuple<Collider, Collider> p in now)
			{
				Collider a = p.Item1, b = p.Item2;
				if (touching.Contains(p) || !a.live || !b.live) continue;
				if (a.isTrigger || b.isTrigger)
				{
					a.SendMessage("OnTriggerEnter", b);
					b.SendMessage("OnTriggerEnter", a);
				}
				else
				{
					a.SendMessage("OnCollisionEnter", new Collision { collider = b });
					b.SendMessage("OnCollisionEnter", new Collision { collider = a });
				}
			}
			foreach (Tuple<Collider, Collider> p in touching)
				if (!now.Contains(p) && p.Item1.live && p.Item2.live && (p.Item1.isTrigger || p.Item2.isTrigger))
				{
					p.Item1.SendMessage("OnTriggerExit", p.Item2);
					p.Item2.SendMessage("OnTriggerExit", p.Item1);
				}
			touching = now;
		}

		internal static void Later(Object o, float t) { destroys.Add(new KeyValuePair<Object, double>(o, now + t)); }

		static void Kill(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = o as Component;
				if (c != null && !(c is Transform)) { c.gameObject.components.Remove(c); c.dead = true; }
				return;
			}
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.dead = true;
			objects.Remove(g);
			EndRoutinesOfInactive();
		}

		/// <summary>Object.Instantiate: copies the object with its children and its components' fields,
		/// pointing references inside the copy at the copy, as Unity does.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component && !(p.Key is Transform))
					for (Type t = p.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.IsPublic || !typeof(MonoBehaviour).IsAssignableFrom(t)) f.SetValue(p.Value, Remap(f.GetValue(p.Key), map));
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			if (src.activeSelf) copy.SetActive(true);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject o = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			if (parent == null || !src.activeSelf) o.SetActive(false);
			o.transform.parent = parent;
			o.transform.localPosition = src.transform.localPosition;
			o.transform.localRotation = src.transform.localRotation;
			o.transform.localScale = src.transform.localScale;
			map[src] = o;
			map[src.transform] = o.transform;
			foreach (Component c in src.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					o.Attach(n);
					map[c] = n;
				}
			foreach (Transform t in src.transform.children) Copy(t.gameObject, o.transform, map);
			return o;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null && map.ContainsKey(o)) return map[o];
			Array a = v as Array;
			if (a == null) return v;
			Array c = (Array)a.Clone();
			for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
			return c;
		}
	}
}
