/*
 * Runs the example from the console: it picks the scene to start from the first argument, then
 * reads one line at a time from standard input and turns each line into a number of frames, the
 * keys held during them, mouse-axis values and an optional click. A line with any word it cannot
 * read runs no frames. Otherwise the Input statics are set, Engine.Frame is called once per frame,
 * and the state of the scene and the last frame's GUI are printed. Load registers the prefabs
 * before it loads a level. The two level methods build their arenas from Player and Child, and
 * they wire each script to the objects it uses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scenes, runs frames from typed input and prints what would be drawn.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// With the invariant culture, typed numbers such as "0.5" parse the same on every machine,
		// and the F2 values print with a dot.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// With no argument the game starts at level 0; an argument that is not a whole number
		// throws here.
		Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// FRAMES [KEY ...] [MouseX=V] [MouseY=V] [Click=X,Y]
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var keys = new HashSet<KeyCode>();
			var axes = new Dictionary<string, float>();
			float[] click = null;
			int frames = 0;
			// An empty line reads as 0 frames and prints the state. A negative or unreadable
			// count, such as "-3 W", makes the first word the one reported.
			string bad = words.Length == 0 || int.TryParse(words[0], out frames) && frames >= 0 ? null : words[0];
			foreach (var word in words.Skip(1))
			{
				// For a word with no '=', IndexOf gives -1, so the whole word is parsed. For
				// example, "Click=10,20" gives [10, 20], while "W" gives [NaN], which sends it on
				// to the key test.
				var numbers = word.Substring(word.IndexOf('=') + 1).Split(',').Select(n => float.TryParse(n, out float f) ? f : float.NaN).ToArray();
				bool read = !numbers.Any(float.IsNaN);
				// A mouse word whose value does not read falls through to the key test and is
				// reported. IsDefined rejects numeric words such as "99" that Enum.TryParse would
				// accept.
				if (word.StartsWith("MouseX=") && numbers.Length == 1 && read)
					axes["Mouse X"] = numbers[0];
				else if (word.StartsWith("MouseY=") && numbers.Length == 1 && read)
					axes["Mouse Y"] = numbers[0];
				else if (word.StartsWith("Click=") && numbers.Length == 2 && read)
					click = numbers;
				else if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
					keys.Add(key);
				else
					bad = word;
			}
			if (bad != null)
			{
				Console.WriteLine($"skipped \"{line}\": cannot read \"{bad}\"");
				continue;
			}
			// The axes are replaced on each line, so a mouse move lasts only for its own line's
			// frames. The mouse position stays until the next click.
			Input.axes = axes;
			if (click != null)
				Input.mousePosition = new Vector3(click[0], click[1], 0);
			for (int i = 0; i < frames; i++)
			{
				// The set is rebuilt each frame because Engine.Frame copies it into Input.last.
				// Keys typed on the line are held for every frame, so GetKeyDown fires only on the
				// first one.
				Input.held = new HashSet<KeyCode>(keys);
				// The click presses Mouse0 for the first frame alone, so GUI.Button sees exactly
				// one press at the click's position.
				if (click != null && i == 0)
					Input.held.Add(KeyCode.Mouse0);
				Engine.Frame();
			}
			Print();
		}
	}

	// Registers both levels and the prefabs, then starts at the level given.
	public static void Load(int level)
	{
		// The position in this array is the level number, so an argument other than 0 or 1 throws
		// in Engine.Load.
		Engine.levels = new Action[] { Level0, Level1 };
		var fireBall = new GameObject("FireBall");
		fireBall.AddComponent<FireBall>();
		fireBall.AddComponent<ProjectileSpinner>();
		fireBall.AddComponent<Rigidbody>();
		fireBall.AddComponent<Collider>();
		// Register takes the object out of the scene, so the prefab never gets Start or Update;
		// only clones made from it run.
		Engine.Register(fireBall);
		var shriek = new GameObject("Shriek");
		shriek.AddComponent<Shriek>();
		shriek.AddComponent<Collider>();
		Engine.Register(shriek);
		var puddle = new GameObject("Puddle");
		puddle.AddComponent<PuddleAttack>();
		// Among the prefabs only the puddle's collider is a trigger. Engine.Touch reports an
		// overlap only when at least one of the two colliders is a trigger.
		puddle.AddComponent<Collider>().isTrigger = true;
		Engine.Register(puddle);
		// Engine.Load clears the scene, the clock and the input before it runs the level method.
		Engine.Load(level);
	}

	// The arena of Boss_1.
	public static void Level0()
	{
		// The player stands at the origin facing +z, with the boss 20 ahead of it.
		var look = Player(Vector3.zero, 0);
		var boss = new GameObject("Boss");
		boss.transform.position = new Vector3(0, 3.4f, 20);
		boss.AddComponent<AudioSource>();
		var boss1 = boss.AddComponent<Boss_1>();
		boss1.hit = new AudioClip { name = "boss hit" };
		boss1.death = new AudioClip { name = "boss death" };
		boss.AddComponent<Collider>().size = new Vector3(3, 7, 3);
		// The boss is not rotated, so the spawner sits 2 nearer the player, at world (0, 3.4, 18).
		boss1.spawner = Child("ProjectileSpawner", boss, new Vector3(0, 0, -2)).AddComponent<ProjectileSpawner>();
		look.Target = boss;
		// Find returns the first object of that name, which is the sword that Player has just
		// built.
		GameObject.Find("Sword").GetComponent<Sword_1>().Boss_1 = boss1;
		var plane = new GameObject("EnemyPlane");
		plane.transform.position = boss.transform.position;
		plane.AddComponent<EnemyPlane>().boss = boss1;
		var gui = new GameObject("GUI");
		var hud = gui.AddComponent<InGameGUI>();
		hud.PS = look.GetComponent<PlayerScript>();
		hud.Boss_1 = boss1;
		gui.AddComponent<UserInputs>();
		gui.AddComponent<AudioManager>().hitSound = new AudioClip { name = "hit" };
	}

	// The arena of DepressionBoss; no HUD, as InGameGUI needs a Boss_1.
	public static void Level1()
	{
		// Turned 180 degrees, the player at z = 10 faces -z, toward the boss at the origin.
		var look = Player(new Vector3(0, 0, 10), 180);
		look.Target = new GameObject("DepressionBoss");
		look.Target.transform.position = new Vector3(0, 3.2f, 0);
		look.Target.AddComponent<DepressionBoss>();
		look.Target.AddComponent<Collider>().size = new Vector3(3, 7, 3);
	}

	static LookScript Player(Vector3 position, float yaw)
	{
		var player = new GameObject("PlayerMain");
		player.transform.position = position;
		player.transform.localEulerAngles = new Vector3(0, yaw, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		player.AddComponent<AudioSource>().clip = new AudioClip { name = "hurt" };
		var movement = player.AddComponent<PlayerMovement>();
		movement.PS = player.AddComponent<PlayerScript>();
		movement.accelSpeed = 10;
		var look = player.AddComponent<LookScript>();
		look.mouseLookSpeed = 2;
		look.cameraMain = Child("Main Camera", player, new Vector3(0, 0.8f, 0));
		var sword = Child("Sword", look.cameraMain, new Vector3(0.5f, -0.3f, 0.8f)).AddComponent<Sword_1>();
		// The start marker is placed at the sword's own first local position. The end marker is
		// further forward and pitched 60 degrees, under the same camera.
		sword.StartingLocation = Child("SwordStart", look.cameraMain, sword.transform.localPosition);
		sword.EndingLocation = Child("SwordEnd", look.cameraMain, new Vector3(0, -0.3f, 1.6f));
		sword.EndingLocation.transform.localEulerAngles = new Vector3(60, 0, 0);
		var blade = sword.gameObject.AddComponent<Collider>();
		blade.size = new Vector3(0.2f, 0.2f, 1.2f);
		blade.isTrigger = true;
		return look;
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static void Print()
	{
		// These are game time and timeScale, so a paused game shows 0.
		Console.WriteLine($"time {Time.time:F2} timeScale {Time.timeScale} cursor {(Screen.showCursor ? "shown" : "hidden")}{(Screen.lockCursor ? " locked" : "")}");
		// Only objects that carry a script are listed; bare children such as the camera and the
		// sword markers are left out.
		foreach (var g in Engine.scene.Where(g => g.GetComponent<MonoBehaviour>()))
		{
			var p = g.transform.position;
			var text = $"  {g.name} at ({p.x:F2}, {p.y:F2}, {p.z:F2}) yaw {g.transform.rotation.eulerAngles.y:F1}";
			var player = g.GetComponent<PlayerScript>();
			var boss = g.GetComponent<Boss_1>();
			var depression = g.GetComponent<DepressionBoss>();
			var sword = g.GetComponent<Sword_1>();
			var look = g.GetComponent<LookScript>();
			if (player)
				text += $" health {player.GetHealth():F1} stamina {player.GetStamina():F1}";
			if (boss)
				text += $" health {boss.GetHealth():F1}";
			if (depression)
				text += $" hp {depression.hp}";
			if (sword)
				text += $" state {sword.state}";
			if (look)
				text += $" TargetLock {look.TargetLock}";
			Console.WriteLine(text);
		}
		// Engine.Frame clears GUI.drawn before each OnGUI pass, so this is the last frame's GUI
		// only.
		foreach (var d in GUI.drawn)
			Console.WriteLine($"  {d.kind} \"{d.text}\" at ({d.rect.x}, {d.rect.y}, {d.rect.width}, {d.rect.height})");
	}
}
