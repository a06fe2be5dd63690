using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the host's scenes fresh for a test, plays them, and reads what a player would see and hear.</summary>
public static class Play
{
	private static StringWriter _out = new StringWriter();

	// Points strictly inside each shop's tap box (index = shop number) and clear of its seats.
	private static readonly float[] ShopX = { 0, -2.2f, 2.2f, 0.6f, -2.2f, 2.2f };
	private static readonly float[] ShopY = { 0, -0.3f, -0.4f, -3f, -3.6f, -3.8f };

	static Play()
	{
		Scenes.Register();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "shop-street-tests.prefs.json");
	}

	/// <summary>Clears the saved data, lets setup save some, resets DateManger's load, seeds Random and loads the scene.</summary>
	public static void Fresh(string scene, Action setup = null)
	{
		PlayerPrefs.DeleteAll();
		setup?.Invoke();
		PlayerPrefs.Save();
		DateManger.LoadCheck = false;
		UnityEngine.Random.InitState(7);
		_out = new StringWriter();
		Console.SetOut(_out);
		Engine.LoadScene(scene);
	}

	/// <summary>What the program printed since the scene was loaded fresh.</summary>
	public static string Output => _out.ToString();

	public static int Count(string line) => Output.Split('\n').Count(l => l.TrimEnd() == line);

	public static void Wait(float seconds) => Engine.Run(seconds);

	public static void Frame() => Engine.Step(1f / 30f);

	/// <summary>Runs frames until the condition holds, at most the given seconds; tells whether it came.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int n = (int)(seconds * 30); n > 0 && !condition(); n--)
		{
			Frame();
		}
		return condition();
	}

	public static void Tap(float x, float y) => Scenes.Tap(x, y);

	public static void Tap(Component c) => Tap(c.transform.position.x, c.transform.position.y);

	public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	public static string Text(string name) => Get<Text>(name).text;

	public static MovieClip Clip(string name) => Get<MovieClipBehaviour>(name).movieClip;

	public static CharMove[] Customers => UnityEngine.Object.FindObjectsOfType<CharMove>();

	public static int Balloon(CharMove c) => ((MovieClipBehaviour)c.transform.Find("Hukidashi").GetComponent(typeof(MovieClipBehaviour))).movieClip.currentFrame;

	/// <summary>A fresh day's stage, played until its first customer waits in the queue.</summary>
	public static CharMove FirstCustomer(Action setup = null)
	{
		Fresh("NguiTest", setup);
		Assert.True(Until(() => Customers.Length == 1, 3));
		Frame();
		return Customers[0];
	}

	/// <summary>Taps the customer, then a point inside that shop's box.</summary>
	public static void Send(CharMove c, int shop)
	{
		Tap(c);
		Tap(ShopX[shop], ShopY[shop]);
	}

	/// <summary>Serves every customer at shop 1 and takes each payment, until the results appear.</summary>
	public static void ServeDay()
	{
		for (int n = 0; n < 3000 && GameObject.Find("Rizarudo(Clone)") == null; n++)
		{
			var c = Customers.FirstOrDefault(x => x.Ugoki == 1 || x.Ugoki == 3);
			if (c == null || !GameManager.Move)
			{
				Frame();
			}
			else if (c.Ugoki == 1)
			{
				Send(c, 1);
			}
			else
			{
				Tap(c);
			}
		}
	}
}
