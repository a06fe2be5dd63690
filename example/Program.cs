// The start: loads a scene (Title unless one is named) and plays it from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Scenes.Register();
		Load(args.Length > 0 ? args[0] : "Title");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			switch (words[0])
			{
				case "quit":
					return;
				case "wait" when words.Length == 2 && Number(words[1], out float seconds):
					Engine.Run(seconds);
					break;
				case "tap" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
					Scenes.Tap(x, y);
					break;
				case "click" when words.Length >= 3:
					Click(words[1], words[2], words.Skip(3).Select(Value).ToArray());
					break;
				case "scene" when words.Length == 2:
					Load(words[1]);
					break;
				case "show":
					Scenes.Show();
					break;
				default:
					Console.WriteLine("commands: wait S | tap X Y | click OBJECT METHOD [VALUE...] | scene NAME | show | quit");
					break;
			}
		}
	}

	/// <summary>An NGUI button message to the active object of that name or path; with several values, a direct call.</summary>
	private static void Click(string name, string method, object[] values)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object " + name);
		}
		else if (values.Length <= 1)
		{
			target.SendMessage(method, values.FirstOrDefault());
		}
		else
		{
			foreach (var behaviour in target.GetComponents<MonoBehaviour>())
			{
				var call = behaviour.GetType().GetMethod(method);
				if (call != null && call.GetParameters().Length == values.Length)
				{
					call.Invoke(behaviour, values.Zip(call.GetParameters(), (v, p) => Convert.ChangeType(v, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				}
			}
		}
	}

	/// <summary>Loads the scene and runs its first frame, so that its scripts have started before the next command.</summary>
	private static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Step(1f / 30f);
	}

	private static bool Number(string word, out float number) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

	/// <summary>A typed value: an int, a bool or a string.</summary>
	private static object Value(string word)
	{
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
		{
			return number;
		}
		return bool.TryParse(word, out bool flag) ? flag : word;
	}
}
