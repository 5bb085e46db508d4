// The start: it does the engine's part and no more. It builds each level's objects as its scene
// would (scenes are not written), runs a frame for each line of keys read from standard input
// (`W D`; an empty line holds none) and prints what changed. `testing` keeps the keys unshuffled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game on the stub engine. Begin clears the static state and loads level 0 through
/// Application.buildLevel, which is Build. Main then passes each input line to Frame until input
/// ends or Application.isPlaying turns false. Frame parses the keys and hands them to Input, gives
/// each new script Start, then FixedUpdate and Update to all. It then sends OnTriggerEnter2D for
/// collider pairs that have just come close and prints each object's state line when it differs
/// from the last frame's. The sets started, touching and states carry over between frames, so Begin
/// must run before the first Frame.
/// </summary>
public static class Program
{
	static bool testing;
	/// <summary>
	/// Scripts that have already had Start, so each gets it once, in the first frame it is among
	/// the loaded objects.
	/// </summary>
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Ordered pairs that were within distance 1 in the last frame; each close pair is stored in
	/// both orders, so both sides hear of a new touch.
	/// </summary>
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
	static Dictionary<GameObject, string> states = new Dictionary<GameObject, string>();

	public static void Main(string[] args)
	{
		Begin(args.Contains("testing"));
		string line;
		// isPlaying is checked before reading, so no line is read after a script calls
		// Application.Quit.
		while (Application.isPlaying && (line = Console.ReadLine()) != null)
			Frame(line);
	}

	// a new game on the title, level 0
	public static void Begin(bool testingOn)
	{
		testing = testingOn;
		started.Clear();
		touching.Clear();
		states.Clear();
		// Leaves both the held and the previous key sets empty, so keys in the first Frame count
		// as just pressed.
		Input.Hold(new KeyCode[0]);
		Application.isPlaying = true;
		// Must be set before LoadLevel, which calls it.
		Application.buildLevel = Build;
		Application.LoadLevel(0);
	}

	public static void Frame(string line)
	{
		List<KeyCode> keys = new List<KeyCode>();
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			// TryParse ignores case and also takes numbers, so IsDefined is what rejects "99"; "w"
			// gives W and "26" gives Escape.
			if (Enum.TryParse(word, true, out KeyCode key) && Enum.IsDefined(key))
				keys.Add(key);
			else
				Console.WriteLine("no key " + word + ", skipped");
		}
		// Must come before the scripts run, so GetKeyDown compares this frame's keys with the last
		// frame's.
		Input.Hold(keys);

		// a level loaded during the frame comes at once; its objects take part from the next frame on
		GameObject[] objects = GameObject.loaded.ToArray();
		// After a mid-frame load, the old objects stay in these arrays, so their scripts still get
		// this frame's remaining calls.
		MonoBehaviour[] scripts = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
		// Each message goes to all scripts before the next, so every new Start runs before any
		// FixedUpdate.
		foreach (MonoBehaviour script in scripts)
			if (started.Add(script))
				Call(script, "Start");
		foreach (MonoBehaviour script in scripts)
			Call(script, "FixedUpdate");
		foreach (MonoBehaviour script in scripts)
			Call(script, "Update");

		Collider2D[] colliders = objects.SelectMany(g => g.GetComponents<Collider2D>()).ToArray();
		HashSet<(Collider2D, Collider2D)> near = new HashSet<(Collider2D, Collider2D)>();
		foreach (Collider2D a in colliders)
			foreach (Collider2D b in colliders)
			{
				Vector3 d = a.transform.position - b.transform.position;
				// Close means a squared x-y distance of at most 1, with z ignored: offsets (0.6,
				// 0.8) give 1 and count; (0.8, 0.8) give 1.28 and don't.
				if (a == b || d.x * d.x + d.y * d.y > 1)
					continue;
				near.Add((a, b));
				// Only a pair that was not close last frame sends Enter; a pair that moves apart
				// is dropped and can send again later.
				if (!touching.Contains((a, b)))
					foreach (MonoBehaviour script in a.gameObject.GetComponents<MonoBehaviour>())
						Call(script, "OnTriggerEnter2D", b);
			}
		touching = near;

		Dictionary<GameObject, string> before = states;
		states = new Dictionary<GameObject, string>();
		// Walks the current list, so a level loaded this frame prints every object at once as new.
		foreach (GameObject g in GameObject.loaded)
		{
			// Lists non-script Behaviours with on/off, plus particle systems; scripts and
			// colliders are left out. Positions print to two places, so smaller moves print
			// nothing.
			string state = g.name + " at " + g.transform.position + " turned " + g.transform.rotation
				+ string.Concat(g.GetComponents<Behaviour>().Where(b => !(b is MonoBehaviour)).Select(b => ", " + b.GetType().Name + (b.enabled ? " on" : " off")))
				+ string.Concat(g.GetComponents<ParticleSystem>().Select(p => ", ParticleSystem " + (p.isPlaying ? "playing" : "stopped")));
			states[g] = state;
			if (!before.TryGetValue(g, out string old) || old != state)
				Console.WriteLine(state);
		}
	}

	static void Call(MonoBehaviour script, string message, params object[] args)
	{
		// Looks the message up by name on the script's class, public or not; a script without it
		// is passed over by ?.
		script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}

	static GameObject Make(string name, float x, float y, params Type[] components)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		foreach (Type type in components)
			g.AddComponent(type);
		return g;
	}

	static void Build(int level)
	{
		Console.WriteLine("level " + level + " loaded");
		// Every level above 1 gets the same maze, so levels 2 to 4 differ only in the printed
		// number.
		if (level == 0)
		{
			Make("Title", 0, 0, typeof(TitleScript));
		}
		else if (level == 1)
		{
			// The handler's fields are filled right after it is made, before its Start in the next
			// Frame.
			globalInputHandeler input = Make("Input", 0, 0, typeof(globalInputHandeler)).GetComponent<globalInputHandeler>();
			input.testing = testing;
			input.player = Make("Player", 0, 0, typeof(SpriteRenderer), typeof(Collider2D), typeof(PlayerMovement));
			input.mainCam = Make("Main Camera", 0, 0, typeof(Camera), typeof(script_main_camera));
			input.playerCam = Make("Player Camera", 0, 0, typeof(Camera));
			input.cubeCam = Make("Cube Camera", 0, 0, typeof(Camera));
			input.smokeCam = Make("Smoke Camera", 0, 0, typeof(Camera));
			Make("Cube", 0, 0, typeof(cube_rotation));
			Make("Background", 0, 0, typeof(SpriteRenderer), typeof(BackgroundScripts));
			Make("Canvas", 0, 0, typeof(Canvas));
		}
		else
		{
			GameObject walls = Make("Walls", 0, 0, typeof(script_wall));
			for (int i = 0; i < 4; i++)
				Make("Wall " + i, i, 0, typeof(SpriteRenderer)).transform.SetParent(walls.transform);
			Make("StartPoint", 5, -5, typeof(StartMaze));
			Make("Exit", 5, -3.5f, typeof(SpriteRenderer), typeof(Collider2D), typeof(ExitScript));
			Make("FakeExit", -5, 5, typeof(SpriteRenderer));
			Make("fakeMaze", 0, 0, typeof(SpriteRenderer), typeof(FakeMazeScript));
			Make("Maize", 0, 0, typeof(MaizeCornScript));
		}
	}
}
