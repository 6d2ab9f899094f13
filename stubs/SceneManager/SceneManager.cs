// Stand-in for the scene-manager kit: screens and levels load through Application.LoadLevel, with
// the levels in their configured order, Level1 to Level20, and MainMenu as the first screen.
using System;
using System.Linq;
using UnityEngine;

public interface SMILevelProgress { }

public class SMGameEnvironment
{
	public static readonly SMGameEnvironment Instance = new SMGameEnvironment();
	public readonly SMSceneManager SceneManager = new SMSceneManager();
}

public class SMSceneManager
{
	const string firstScreen = "MainMenu";
	static readonly string[] levels = Enumerable.Range(1, 20).Select(i => "Level" + i).ToArray();

	public void LoadScreen(string screen) => Application.LoadLevel(screen);

	public void LoadLevel(string level) => Application.LoadLevel(level);

	// After the last level comes the first screen.
	public void LoadNextLevel()
	{
		int next = Array.IndexOf(levels, Application.loadedLevelName) + 1;
		Application.LoadLevel(next < levels.Length ? levels[next] : firstScreen);
	}
}
