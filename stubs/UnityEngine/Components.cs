// Stand-in for Unity (UnityEngine, UnityEngine.UI): renderers, materials, cameras, sound, animation
// and on-screen text. Nothing is drawn or heard; each keeps what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material((Shader)null);

		/// <summary>True while enabled, on an active object, inside Camera.main's view.</summary>
		public bool isVisible
		{
			// Unity counts any camera, the Scene view's included, and uses the renderer's bounds.
			// Here only Camera.main and the object's position count.
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !gameObject.activeInHierarchy || cam == null) return false;
				Vector3 v = cam.WorldToViewportPoint(transform.position);
				return v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
			}
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class Sprite : Object { }

	public sealed class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name, where Unity gives null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; color = Color.white; }
		public Color color { get { return (Color)properties["_Color"]; } set { properties["_Color"] = value; } }
		public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (float)v : 0; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.objects)
				{
					Camera c = o.tag == "MainCamera" && o.activeInHierarchy ? o.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float tanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (l.z == 0) return new Vector3(0.5f, 0.5f, 0);
			return new Vector3(0.5f + l.x / (l.z * tanHalf * aspect) / 2, 0.5f + l.y / (l.z * tanHalf) / 2, l.z);
		}

		public Ray ViewportPointToRay(Vector3 p)
		{
			Vector3 d = new Vector3((2 * p.x - 1) * tanHalf * aspect, (2 * p.y - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0)); }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, minDistance = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The stand-in's record of the last clip given to PlayOneShot.</summary>
		public AudioClip lastOneShot;
		/// <summary>
		/// isPlaying stays true until Stop or Pause, where in Unity it turns false once the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class AnimationState
	{
		public float speed = 1;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { return Play(""); }
		/// <summary>
		/// Always returns true and never ends by itself. Unity returns false when there is no clip
		/// and stops the animation when the clip is over.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public sealed class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public static class GUI
	{
		/// <summary>The stand-in's record of the text of the last TextArea drawn.</summary>
		public static string lastTextArea;
		public static string TextArea(Rect position, string text) { lastTextArea = text; return text; }
	}
}

namespace UnityEngine.UI
{
	public sealed class Text : Behaviour
	{
		public string text = "";
	}
}
