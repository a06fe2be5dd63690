// Stand-in for the Unity engine's player loop, scenes and assets. Engine is the host's side (not a
// Unity API): it registers scenes and prefabs, loads a scene, runs frames and feeds taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static readonly Queue<(Vector3 point, TouchPhase phase)> taps = new Queue<(Vector3, TouchPhase)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static int building;
		internal static double clock;
		internal static int frame;
		internal static string pendingScene;
		internal static string loadedScene = "";

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void RegisterAsset(string path, Object asset) => assets[path] = asset;

		/// <summary>Builds a prefab template: kept out of the scene, never woken, updated or found.</summary>
		public static GameObject RegisterPrefab(string path, Func<GameObject> build)
		{
			building++;
			GameObject prefab;
			try
			{
				prefab = build();
			}
			finally
			{
				building--;
			}
			foreach (var g in Tree(prefab).ToList())
			{
				g.asset = true;
				objects.Remove(g);
			}
			assets[path] = prefab;
			return prefab;
		}

		internal static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;

		/// <summary>Replaces the loaded scene at once: builds it whole, then wakes every object in it.</summary>
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (var g in objects)
			{
				g.destroyed = true;
			}
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			taps.Clear();
			Input.Clear();
			pendingScene = null;
			loadedScene = name;
			Console.WriteLine("scene: " + name);
			building++;
			try
			{
				build();
			}
			finally
			{
				building--;
			}
			foreach (var g in objects.Where(g => g.transform.parent is null).ToList())
			{
				Wake(g);
			}
		}

		/// <summary>A touch at a screen point: Began with the mouse button down this frame, Ended the next.</summary>
		public static void Tap(Vector3 screenPoint)
		{
			taps.Enqueue((screenPoint, TouchPhase.Began));
			taps.Enqueue((screenPoint, TouchPhase.Ended));
		}

		/// <summary>Runs frames of dt until the given seconds have passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (int n = (int)Math.Round(seconds / dt); n > 0; n--)
			{
				Step(dt);
			}
		}

		/// <summary>One frame: Start, Update, due Invokes, coroutines, Destroys, then a scene change.</summary>
		public static void Step(float dt)
		{
			frame++;
			clock += dt;
			Time.deltaTime = dt;
			if (taps.Count > 0)
			{
				var (point, phase) = taps.Dequeue();
				Input.Set(point, phase);
			}
			else
			{
				Input.Clear();
			}
			var live = Active(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => !b.started && Runs(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in live.Where(b => b.started && Runs(b)))
			{
				Call(b, "Update");
			}
			foreach (var pending in invokes.Where(p => p.due <= clock + 1e-6).ToList())
			{
				invokes.Remove(pending);
				if (!pending.owner.Dead)
				{
					Call(pending.owner, pending.method);
				}
			}
			foreach (var coroutine in routines.ToList())
			{
				if (coroutine.owner.Dead)
				{
					routines.Remove(coroutine);
				}
				else if (coroutine.frame < frame && coroutine.due <= clock + 1e-6)
				{
					Advance(coroutine);
				}
			}
			foreach (var obj in toDestroy.ToList())
			{
				DestroyNow(obj);
			}
			toDestroy.Clear();
			if (pendingScene != null)
			{
				LoadScene(pendingScene);
			}
		}

		private static bool Runs(MonoBehaviour b) => !b.Dead && b.enabled && b.gameObject.activeInHierarchy;

		/// <summary>The live components of that type on active objects of the loaded scene.</summary>
		internal static IEnumerable<Component> Active(Type type)
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.Dead).ToList();
		}

		internal static IEnumerable<GameObject> Tree(GameObject root) => new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static void Advance(Coroutine coroutine)
		{
			coroutine.frame = frame;
			if (!coroutine.routine.MoveNext())
			{
				routines.Remove(coroutine);
				return;
			}
			coroutine.due = coroutine.routine.Current is WaitForSeconds wait ? clock + wait.seconds : clock;
		}

		private static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (var each in Tree(g).ToList())
				{
					each.destroyed = true;
					objects.Remove(each);
				}
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject?.components.Remove(c);
			}
		}

		/// <summary>Awake for every behaviour of an active object and its active children, once each.</summary>
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy || g.asset)
			{
				return;
			}
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				WakeOne(b);
			}
			foreach (var child in g.transform.children.ToList())
			{
				Wake(child.gameObject);
			}
		}

		internal static void WakeOne(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		private static void Call(MonoBehaviour b, string name)
		{
			var method = FindMethod(b.GetType(), name, 0);
			if (method != null)
			{
				Call(b, method, null);
			}
		}

		internal static void Call(MonoBehaviour b, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>An instance method of that name and parameter count, public or private, declared anywhere up the type's bases.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			var key = (type, name, parameterCount);
			if (!methods.TryGetValue(key, out var found))
			{
				for (var t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
				}
				methods[key] = found;
			}
			return found;
		}

		internal static object Convert(object value, Type type)
		{
			return value is null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup => (float)Engine.clock;
	}

	public static class Resources
	{
		/// <summary>The asset the host registered under that path, or null.</summary>
		public static Object Load(string path) => Engine.Load(path);
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.loadedScene;

		/// <summary>The scene of that name replaces the loaded one at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingScene = name;

		/// <summary>No browser here: prints the URL.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>No sound device here: playing prints the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Console.WriteLine("sound: " + clip?.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("sound stopped: " + clip?.name);
		}

		public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("sound: " + oneShot?.name);
	}
}
