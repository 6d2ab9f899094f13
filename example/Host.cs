// The example host: plays the engine's part for the game's scripts. It starts at the main menu,
// loads the scenes that Scenes.cs builds, and turns typed commands into the clicks, triggers and
// collisions that a player and the physics would send. Each command is followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	const float frameTime = 1 / 60f;

	public Host()
	{
		Engine.Reset();
		Engine.BuildScene = Scenes.Build;
		Application.LoadLevel("MainMenu");
		Frame();
	}

	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string name = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "click": Click(name); break;
			case "slide": Slide(words[1], Number(words[2])); break;
			case "wait": Frames(Number(words[1])); break;
			case "drive": Drive(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])), Number(words[4])); break;
			case "enter": Trigger("OnTriggerEnter", name); break;
			case "exit": Trigger("OnTriggerExit", name); break;
			case "hit": Hit(name); break;
			case "show": Show(name); break;
			case "prefs":
				foreach (var pref in PlayerPrefs.values)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			default: Console.WriteLine("Unknown command " + words[0]); break;
		}
		Frame();
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// One frame, and one more when it loaded a scene, so that the scene's Start has run. A level
	// then sends the car's enter into Height_Limit1, where it starts.
	static void Frame()
	{
		if (!Engine.Step(frameTime))
			return;
		Engine.Step(frameTime);
		if (GameObject.Find("Height_Limit1"))
			Trigger("OnTriggerEnter", "Height_Limit1");
	}

	static void Frames(float seconds)
	{
		for (int count = (int)Math.Round(seconds / frameTime); count > 0; count--)
			Frame();
	}

	static void Click(string name)
	{
		var target = GameObject.Find(name);
		if (target == null)
			Console.WriteLine(name + " is not active");
		else if (target.GetComponent<UIButton>() is UIButton button && !button.isEnabled)
			Console.WriteLine(name + " is disabled");
		else
			target.SendMessage("OnClick");
	}

	static void Slide(string name, float value)
	{
		var slider = GameObject.Find(name)?.GetComponent<UISlider>();
		if (slider == null)
			Console.WriteLine(name + " is not an active slider");
		else
			slider.value = value;
	}

	// The player's car is the one PlayerN the level left.
	static GameObject Car() => Enumerable.Range(1, 6).Select(i => GameObject.Find("Player" + i)).FirstOrDefault(g => g != null);

	static bool Meet(string name, out GameObject car, out GameObject other)
	{
		car = Car();
		other = GameObject.Find(name);
		if (car == null || other == null)
			Console.WriteLine("No car or no active " + name);
		return car != null && other != null;
	}

	// Both sides get the message, as physics would send it.
	static void Trigger(string message, string name)
	{
		if (!Meet(name, out var car, out var other))
			return;
		var body = car.GetComponentsInChildren<Collider>().First(c => c.gameObject.tag == "Player");
		car.SendMessage(message, other.GetComponent<Collider>());
		other.SendMessage(message, body);
	}

	static void Hit(string name)
	{
		if (Meet(name, out var car, out var other))
			car.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } });
	}

	// A straight line at even speed, facing its way; a frozen car stays put.
	static void Drive(Vector3 to, float seconds)
	{
		var car = Car();
		if (car == null)
		{
			Console.WriteLine("No car");
			return;
		}
		int count = Math.Max(1, (int)Math.Round(seconds / frameTime));
		var step = (to - car.transform.position) / count;
		for (int i = 0; i < count; i++)
		{
			if (!car.rigidbody.isKinematic)
			{
				if (step.x != 0 || step.z != 0)
					car.transform.eulerAngles = new Vector3(0, Mathf.Atan2(step.x, step.z) * Mathf.Rad2Deg, 0);
				car.transform.position = car.transform.position + step;
				car.rigidbody.velocity = step / frameTime;
			}
			Frame();
		}
	}

	static void Show(string name)
	{
		if (name != "")
		{
			var one = Engine.Objects.FirstOrDefault(g => g.name == name);
			Console.WriteLine(one == null ? "No object " + name : Describe(one));
			return;
		}
		Console.WriteLine("Scene " + Application.loadedLevelName);
		foreach (var g in Engine.Active())
			Console.WriteLine(Describe(g));
	}

	static string Describe(GameObject g)
	{
		string text = g.name + " " + g.transform.position + (g.activeInHierarchy ? "" : " inactive");
		foreach (var c in g.components)
			text += c switch
			{
				UILabel label => " label \"" + label.text + "\"",
				UIButton button => button.isEnabled ? " enabled" : " disabled",
				UISlider slider => " slider " + slider.value,
				UISprite sprite => " sprite " + sprite.spriteName + (sprite.enabled ? " on" : " off"),
				Camera camera => " camera " + (camera.enabled ? "on" : "off"),
				AudioListener listener => " listener " + (listener.enabled ? "on" : "off"),
				_ => ""
			};
		return text;
	}
}
