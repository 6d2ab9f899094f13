using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example host and keeps what it printed.
public abstract class Play
{
	Host host;

	protected Play() => Run();

	protected string Run(params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			host ??= new Host();
			foreach (var command in commands)
				host.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Starts a new game and plays the level with car N, unlocked, after it has completed
	// `progress` levels (at least enough to open this one).
	protected string Round(string level, int car = 1, int progress = 0)
	{
		host = null;
		Run();
		if (car > 1)
			PlayerPrefs.SetInt("Car" + (car - 1) + "Level", 5);
		PlayerPrefs.SetInt("Car" + car + "Level", Math.Max(progress, int.Parse(level.Substring(5)) - 1));
		Run("click Play");
		for (int i = 1; i < car; i++)
			Run("click CarBttn2");
		return Run("click Button_Drive", "click " + level);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<UILabel>().text;
	protected static bool Enabled(string name) => Find(name).GetComponent<UIButton>().isEnabled;
	protected static bool Shown(string name) => Find(name) != null;

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.05f, "expected " + expected + ", was " + actual);
	}
}
