// A plain stand-in for the Unity engine: the scene, its frame loop, contacts, time, input and log.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// Starts an empty scene with no keys held.
		public static void Clear()
		{
			objects.Clear();
			started.Clear();
			touching.Clear();
			Input.held.Clear();
		}

		// Runs one frame: Start where not yet started, FixedUpdate, Update, contacts, then removals.
		// What the frame instantiates joins in the next one.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			var live = objects.FindAll(o => o.activeSelf);
			var behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours)
				if (started.Add(b))
					Send(b, "Start");
			foreach (var b in behaviours)
				Send(b, "FixedUpdate");
			foreach (var b in behaviours)
				Send(b, "Update");

			// Objects within 1 unit of each other touch.
			var now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if ((live[i].transform.position - live[j].transform.position).magnitude <= 1f)
						now.Add((live[i], live[j]));
			foreach (var pair in now)
				Contact(pair, touching.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p) && objects.Contains(p.Item1) && objects.Contains(p.Item2)))
				Contact(pair, "OnCollisionExit");
			touching = now;
			objects.RemoveAll(o => o.destroyed);
		}

		static void Contact((GameObject, GameObject) pair, string message)
		{
			foreach (var b in pair.Item1.components.OfType<MonoBehaviour>().ToList())
				Send(b, message, new Collision { gameObject = pair.Item2 });
			foreach (var b in pair.Item2.components.OfType<MonoBehaviour>().ToList())
				Send(b, message, new Collision { gameObject = pair.Item1 });
		}

		// Calls a script's message by name, as the engine does; scripts without it are skipped.
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { A, D, K, S, W, Space, Mouse0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	public static class Input
	{
		// The keys the host holds for the coming frames.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			down = new HashSet<KeyCode>(held.Except(before));
			before = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		// True only on the first frame the key is held.
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// max is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
