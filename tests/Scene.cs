using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene on a cleared stand-in, as a Unity scene would hold it; the scripts'
/// console lines are dropped unless a test captures them.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		Console.SetOut(TextWriter.Null);
	}

	/// <summary>A new object at a world position, optionally scaled, under a parent and tagged.</summary>
	protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = null, float scale = 1)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(scale, scale, scale);
		if (tag != null) o.tag = tag;
		return o;
	}

	/// <summary>What the scripts and the ad stand-ins write to the console while the action runs.</summary>
	protected static string Captured(Action action)
	{
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		action();
		Console.SetOut(TextWriter.Null);
		return w.ToString();
	}
}
