using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests stay in this one class, which xunit runs in turn.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests() { Console.SetOut(output); }

	static GameObject Find(string name) => GameObject.Find(name);
	static Vector3 At(string name) => Find(name).transform.position;

	static void Run(string input)
	{
		Console.SetIn(new StringReader(input));
		Program.Main(new[] { "testing" });
	}

	[Fact]
	public void TheTitleStartsTheGameInAMaze()
	{
		Run("Q\n\n\n");
		Assert.Matches("(?s)^level 0 loaded.*level 1 loaded.*level [2-4] loaded", output.ToString());
		Assert.NotNull(Find("Input"));
		Assert.Equal(At("StartPoint"), At("Player"));
	}
}
