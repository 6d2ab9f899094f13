// Stand-in for the Unity engine's runtime and services: the frame loop (Awake, Start, Update and
// coroutines in Unity's order), scene loading, game time, PlayerPrefs in memory, the console on
// standard output, and Social forwarding to the active platform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	// The engine's loop, as the example host drives it; not part of Unity's API.
	static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static Action<string> BuildScene;
		public static readonly List<GameObject> doomed = new List<GameObject>();
		public static string pendingLevel;
		public static double clock;
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int resumeFrame;
		}

		public static void Reset()
		{
			Objects.Clear();
			doomed.Clear();
			routines.Clear();
			pendingLevel = null;
			clock = 0;
			Time.timeScale = 1;
			PlayerPrefs.values.Clear();
			Social.Active = null;
		}

		public static List<GameObject> Active() => Objects.Where(g => g.activeInHierarchy).ToList();

		static List<MonoBehaviour> Running() =>
			Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

		// Runs one frame; true when a scene was loaded at its end.
		public static bool Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var script in Running())
				if (!script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in Running())
				if (script.started && script.gameObject.activeInHierarchy)
					Call(script, "Update");
			foreach (var routine in routines.ToList())
				if (!routine.owner || !routines.Contains(routine))
					routines.Remove(routine);
				else if (frame >= routine.resumeFrame && clock >= routine.resumeAt - 1e-5)
					Resume(routine);
			foreach (var g in doomed)
			{
				g.transform.parent?.children.Remove(g.transform);
				foreach (var part in g.Tree().ToList())
				{
					part.destroyed = true;
					Objects.Remove(part);
				}
			}
			doomed.Clear();
			if (pendingLevel == null)
				return false;
			foreach (var g in Objects)
				g.destroyed = true;
			Objects.Clear();
			routines.Clear();
			Application.loadedLevelName = pendingLevel;
			pendingLevel = null;
			BuildScene(Application.loadedLevelName);
			return true;
		}

		public static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		public static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		static void Resume(Routine routine)
		{
			try
			{
				if (routine.body.MoveNext())
				{
					routine.resumeAt = clock + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
					routine.resumeFrame = frame + 1;
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
			}
			routines.Remove(routine);
		}

		// Calls a script's method by name, private too, with the value when it takes one.
		public static void Call(Component script, string method, object value = null)
		{
			var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			// A script with no method of that name is skipped without a word; Unity's SendMessage,
			// with its default options, logs an error when nothing on the object receives the
			// message.
			if (m == null)
				return;
			try
			{
				m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		// As the engine's console would: the frame goes on.
		static void Report(Exception e) =>
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.clock;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		/// <summary>
		/// Only prints the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);
	}

	public static class Handheld
	{
		/// <summary>
		/// Only prints; on a device Unity makes the phone vibrate.
		/// </summary>
		public static void Vibrate() => Console.WriteLine("Vibrate");
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
			Active.ReportProgress(achievementID, progress, callback);

		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.Advertisements
{
	// MasterPlayer only names this namespace; this type makes it exist.
	public static class Advertisement { }
}
