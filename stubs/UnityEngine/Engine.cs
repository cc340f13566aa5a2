// A plain stand-in for the Unity engine, not the engine: the frame loop, the scene and the host's
// registries of levels and prefabs, and the static services that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's side: it registers levels and prefabs, holds input and runs one frame a call.
	public static class Engine
	{
		public static Action[] levels;
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static int? levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Takes a built object out of the scene and keeps it for Resources.Load under its name.
		public static void Register(GameObject prefab)
		{
			scene.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}

		// Starts afresh at a level, as a new run of the game does.
		public static void Load(int level)
		{
			scene.Clear();
			doomed.Clear();
			touching.Clear();
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.last.Clear();
			Input.axes.Clear();
			levels[level]();
		}

		// One frame of 1/60 s of real time.
		public static void Frame()
		{
			Time.realtimeSinceStartup += 1f / 60;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			var behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in behaviours)
				Send(b, "Update");
			foreach (var g in scene.Where(g => g.rigidbody))
				g.transform.position += g.rigidbody.velocity * Time.deltaTime;
			Touch();
			GUI.drawn.Clear();
			foreach (var b in behaviours)
				Send(b, "OnGUI");
			foreach (var o in doomed)
			{
				o.destroyed = true;
				(o as Component)?.gameObject.components.Remove((Component)o);
			}
			doomed.Clear();
			foreach (var g in scene)
				for (var t = g.transform.parent; t != null; t = t.parent)
					g.destroyed |= t.gameObject.destroyed;
			scene.RemoveAll(g => g.destroyed);
			Input.last = new HashSet<KeyCode>(Input.held);
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				scene.ForEach(g => g.destroyed = true);
				scene.Clear();
				levels[level]();
			}
		}

		// Sends OnTriggerEnter to both objects when two colliders, one a trigger, begin to overlap.
		static void Touch()
		{
			var now = new HashSet<(Collider, Collider)>();
			var colliders = scene.Select(g => g.collider).Where(c => c).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var pair = (colliders[i], colliders[j]);
					if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1.bounds.Intersects(pair.Item2.bounds) && now.Add(pair) && !touching.Contains(pair))
					{
						pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter", pair.Item2));
						pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter", pair.Item1));
					}
				}
			touching = now;
		}

		// Messages are found by name, public or private; a script's exception is logged and the game goes on.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			try
			{
				b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({b.GetType().Name}.{message})");
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1, realtimeSinceStartup;
	}

	public enum KeyCode { W, A, S, D, Q, Space, LeftShift, Mouse0 }

	public static class Input
	{
		// Set by the host before each frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true, lockCursor;
	}

	// Records what is drawn in a frame for the host to show.
	public static class GUI
	{
		public static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();

		public static void Box(Rect position, string text) { drawn.Add(("Box", position, text)); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add(("Button", position, text));
			return Input.GetKeyDown(KeyCode.Mouse0) && position.Contains(Input.mousePosition);
		}
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.prefabs.GetValueOrDefault(path);
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
