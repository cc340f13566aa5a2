using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level of the example and drives it frame by frame, as a player would.
/// </summary>
public abstract class Play
{
	readonly StringWriter log = new StringWriter();

	protected void Start(int level)
	{
		Console.SetOut(log);
		Program.Load(level);
	}

	protected static void Run(int frames, params KeyCode[] keys)
	{
		for (int i = 0; i < frames; i++)
		{
			Input.held = new HashSet<KeyCode>(keys);
			Engine.Frame();
		}
	}

	protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static GameObject Spawned(string name) => GameObject.Find(name + "(Clone)");
	protected static PlayerScript Player => Find<PlayerScript>("PlayerMain");
	protected int Count(string text) => Log.Split(text).Length - 1;
	protected string Log => log.ToString();
}
