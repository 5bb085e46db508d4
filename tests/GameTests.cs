/*
 * Plays the game frame by frame and checks its objects after chosen keys. Most tests start through
 * StartGame and pass lines straight to Frame, while Run goes through Main with standard input.
 * Console output goes to a StringWriter, so tests can match the printed level lines. Each test
 * first calls Begin, directly or through Main, which clears the static state left by the last test
 * and loads the title.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests stay in this one class, which xunit runs in turn.
public class GameTests
{
	/// <summary>
	/// Up, left, down and right, as Direction reports them.
	/// </summary>
	static readonly HashSet<(int, int)> fourDirections = new HashSet<(int, int)> { (0, 1), (-1, 0), (0, -1), (1, 0) };
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xunit makes a new instance for each test, so each test gets its own writer.
	/// </summary>
	public GameTests() { Console.SetOut(output); }

	static void Play(params string[] lines) { foreach (string line in lines) Program.Frame(line); }
	static string[] Repeat(string line, int frames) => Enumerable.Repeat(line, frames).ToArray();
	static GameObject Find(string name) => GameObject.Find(name);
	static Vector3 At(string name) => Find(name).transform.position;
	/// <summary>
	/// Signs after rounding to two places, so drift under 0.005 counts as none: (0.1, 0.0004) gives
	/// (1, 0).
	/// </summary>
	static (int, int) Direction(Vector3 d) => (Math.Sign(Math.Round(d.x, 2)), Math.Sign(Math.Round(d.y, 2)));

	static void Near(float x, float y, Vector3 v)
	{
		Assert.Equal(x, v.x, 3);
		Assert.Equal(y, v.y, 3);
	}

	static void Run(string input)
	{
		Console.SetIn(new StringReader(input));
		Program.Main(new[] { "testing" });
	}

	// a key on the title, then the game loads its maze, whose StartPoint takes the player
	static void StartGame(bool testing = true)
	{
		Program.Begin(testing);
		Play("Q", "", "");
	}

	[Fact]
	public void TheTitleStartsTheGameInAMaze()
	{
		Run("Q\n\n\n");
		// (?s) lets .* cross lines; the maze's number may be 2, 3 or 4.
		Assert.Matches("(?s)^level 0 loaded.*level 1 loaded.*level [2-4] loaded", output.ToString());
		Assert.NotNull(Find("Input"));
		Assert.Equal(At("StartPoint"), At("Player"));
	}

	[Fact]
	public void HeldKeysMoveThePlayerAStepAFrame()
	{
		StartGame();
		// Each pair of keys shares a direction: W/I up, A/O left, S/L down, D/P right, 0.1 per
		// frame.
		foreach ((string key, float dx, float dy) in new[] { ("W", 0f, .1f), ("I", 0f, .1f), ("A", -.1f, 0f), ("O", -.1f, 0f), ("S", 0f, -.1f), ("L", 0f, -.1f), ("D", .1f, 0f), ("P", .1f, 0f) })
		{
			Vector3 before = At("Player");
			Play(key);
			Near(before.x + dx, before.y + dy, At("Player"));
		}
	}

	[Fact]
	public void ThePlayersViewTurnsThePlayerAndGoesAlongItsFacing()
	{
		StartGame();
		Play("E");
		Assert.False(Find("Main Camera").camera.enabled);
		Assert.True(Find("Player Camera").camera.enabled);
		// After 45 frames of D the test expects W to step 0.1 along +x instead of +y.
		Play(Repeat("D", 45));
		Vector3 before = At("Player");
		Play("W");
		Near(before.x + .1f, before.y, At("Player"));
		Play("E", "W");
		Assert.True(Find("Main Camera").camera.enabled);
		Assert.False(Find("Player Camera").camera.enabled);
		Near(before.x + .1f, before.y + .1f, At("Player"));
	}

	[Fact]
	public void WallKeysSetTheWalls()
	{
		StartGame();
		SpriteRenderer[] walls = Find("Walls").transform.Cast<Transform>().Select(t => t.GetComponent<SpriteRenderer>()).ToArray();
		Play("C");
		Assert.All(walls, w => Assert.False(w.enabled));
		Play("X");
		Assert.All(walls, w => Assert.True(w.enabled));
		HashSet<(int, bool)> seen = new HashSet<(int, bool)>();
		for (int i = 0; i < 20; i++)
		{
			// The empty frame releases Z, so the next Z counts as pressed again; after 20 rounds,
			// all 4 walls must have been seen both on and off, giving 8 pairs.
			Play("Z", "");
			for (int j = 0; j < walls.Length; j++)
				seen.Add((j, walls[j].enabled));
		}
		Assert.Equal(2 * walls.Length, seen.Count);
	}

	[Theory]
	[InlineData("V", "Player")]
	[InlineData("T", "Exit")]
	[InlineData("Y", "FakeExit")]
	[InlineData("H", "fakeMaze")]
	[InlineData("M", "Canvas")]
	public void ShowAndHideKeysToggleTheirObject(string key, string name)
	{
		StartGame();
		// The first Behaviour added is the object's renderer or Canvas, ahead of its scripts.
		Behaviour shown = Find(name).GetComponent<Behaviour>();
		// The key is held through both frames, so only the first counts as pressed: one toggle,
		// hidden. A release and then a press toggle it back.
		Play(key, key);
		Assert.False(shown.enabled);
		Play("", key);
		Assert.True(shown.enabled);
	}

	[Fact]
	public void CameraKeysToggleAndTurnTheCameras()
	{
		StartGame();
		Play("Q", "G");
		Assert.False(Find("Cube Camera").camera.enabled);
		Assert.False(Find("Smoke Camera").camera.enabled);
		Play("Q", "G");
		Assert.True(Find("Cube Camera").camera.enabled);
		Assert.True(Find("Smoke Camera").camera.enabled);
		Transform main = Find("Main Camera").transform;
		// The test expects the main camera to keep turning in the empty frame after B and to stay
		// still after N.
		Play("B");
		Quaternion turned = main.rotation;
		Play("");
		Assert.NotEqual(turned, main.rotation);
		Play("N");
		turned = main.rotation;
		Play("");
		Assert.Equal(turned, main.rotation);
	}

	[Fact]
	public void TheBackgroundSpinsFasterHidesAndFlips()
	{
		StartGame();
		Transform background = Find("Background").transform;
		// For a turn about z alone, z is the sine of half the angle, so this gives degrees.
		double Angle() => 2 * Math.Asin(background.rotation.z) * 180 / Math.PI;
		double Turn() { double before = Angle(); Play(""); return Angle() - before; }
		Assert.Equal(0.02, Turn(), 3);
		Play("F");
		Assert.Equal(0.82, Turn(), 3);
		Play("F", "", "F");
		Assert.Equal(0.02, Turn(), 3);
		Play("R");
		Assert.False(background.GetComponent<SpriteRenderer>().enabled);
		Play("K");
		Assert.NotEqual(0f, background.rotation.y);
		Quaternion maze = Find("fakeMaze").transform.rotation, cube = Find("Cube").transform.rotation;
		Play("");
		Assert.NotEqual(maze, Find("fakeMaze").transform.rotation);
		Assert.NotEqual(cube, Find("Cube").transform.rotation);
	}

	[Fact]
	public void UResetsThePlayerAndJSendsTheCornToItsBound()
	{
		StartGame();
		Play("D", "U");
		Assert.Equal(At("StartPoint"), At("Player"));
		// J puts Maize at (20, -13) and the next frame at (19.5, -12.9); 140 steps of (-0.5, 0.1)
		// reach (-50, 1), where the test expects it to stay.
		Near(-50, 50, At("Maize"));
		Play("J");
		Near(20, -13, At("Maize"));
		Play("");
		Near(19.5f, -12.9f, At("Maize"));
		Play(Repeat("", 150));
		Near(-50, 1, At("Maize"));
	}

	[Fact]
	public void WalkingOntoTheExitGoesBackToTheTitle()
	{
		StartGame();
		// From StartPoint (5, -5), four steps of 0.1 leave the player 1.1 below Exit at (5, -3.5),
		// beyond the range of 1 that Frame uses; the next four bring it within range.
		Play(Repeat("W", 4));
		Assert.Null(Find("Title"));
		Play(Repeat("W", 4));
		Assert.NotNull(Find("Title"));
		Assert.Null(Find("Player"));
		Play("Q", "");
		Assert.NotNull(Find("Walls"));
		Assert.NotNull(Find("Player"));
	}

	[Fact]
	public void EscapeQuits()
	{
		// Escape quits, so Main stops before reading W.
		Run("Q\n\n\nEscape\nW\n");
		Assert.Equal(At("StartPoint"), At("Player"));
	}

	[Fact]
	public void ShuffledKeysStillReachEachDirection()
	{
		StartGame(false);
		GameObject player = Find("Player");
		Vector3 start = At("StartPoint");
		Dictionary<KeyCode, (int, int)> moves = new Dictionary<KeyCode, (int, int)>();
		for (KeyCode key = KeyCode.A; key <= KeyCode.Z; key++)
		{
			player.transform.position = start;
			// Each letter starts from the same point, with a release frame after it, so every
			// press is new.
			Play(key.ToString(), "");
			moves[key] = Direction(player.transform.position - start);
			if (!player.GetComponent<PlayerMovement>().two_D)
				Play(key.ToString(), "");
		}
		Assert.Superset(fourDirections, moves.Values.ToHashSet());
		// Without testing, at least one of W, A, S and D must go somewhere other than up, left,
		// down and right.
		Assert.NotEqual(new[] { (0, 1), (-1, 0), (0, -1), (1, 0) }, new[] { moves[KeyCode.W], moves[KeyCode.A], moves[KeyCode.S], moves[KeyCode.D] });
	}

	[Fact]
	public void TheEarlierHandlerMovesPlayerTempAndPlaysTheSmoke()
	{
		Program.Begin(false);
		// Drops the title so only the objects made here take part.
		GameObject.loaded.Clear();
		GameObject player = new GameObject("Player_temp");
		((PlayerMovement)player.AddComponent(typeof(PlayerMovement))).two_D = true;
		ParticleSystem[] smokes = { (ParticleSystem)new GameObject("Smoke_B").AddComponent(typeof(ParticleSystem)), (ParticleSystem)new GameObject("Smoke_O").AddComponent(typeof(ParticleSystem)) };
		new GameObject("Handler").AddComponent(typeof(InputHandeler));
		HashSet<(int, int)> moves = new HashSet<(int, int)>();
		foreach (string key in new[] { "W", "A", "S", "D" })
		{
			Vector3 before = player.transform.position;
			Play(key);
			moves.Add(Direction(player.transform.position - before));
		}
		Assert.Equal(fourDirections, moves);
		Assert.All(smokes, s => Assert.False(s.isPlaying));
		// Every letter except W, A, S and D, all in one frame.
		Play("Q E Z X C V F R T G B N H Y U J M K I O L P");
		Assert.All(smokes, s => Assert.True(s.isPlaying));
	}

	[Fact]
	public void LoadTransitionLoadsLevelTwoBesideTheLoadedOne()
	{
		Program.Begin(true);
		// Added beside the title; the test expects level 2 to load additively, so Title and Walls
		// are both loaded.
		new GameObject("Transition").AddComponent(typeof(LoadTransition));
		Play("");
		Assert.Contains("level 2 loaded", output.ToString());
		Assert.NotNull(Find("Title"));
		Assert.NotNull(Find("Walls"));
	}
}
