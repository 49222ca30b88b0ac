// Stand-in for the Unity player loop and its statics (Application, Time, Input, Debug, the yield
// instructions). A frame is 0.02 s of real time and 0.02 x Time.timeScale of game time: Start,
// FixedUpdate once per 0.02 s of game time and the coroutines that wait for it, Update, due
// Invoke calls and coroutines, then a pending scene load. Engine is the host's side: scene
// builders, the step, a strict lookup and a reset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		const double Tolerance = 1e-6;

		// One builder per scene name, registered by the host
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> Invocations = new List<Invocation>();
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static double GameTime;
		internal static bool Building;
		internal static string PendingLoad;
		static double _fixedTime;
		static int _frame;

		internal class Coroutine
		{
			public MonoBehaviour Owner;
			public string Name;
			public IEnumerator Routine;
			public object Wait;
			public double Until;
			public int Frame;
		}

		internal class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Time;
			public double Repeat;
		}

		public static IEnumerable<GameObject> Roots => Objects.FindAll(o => o.transform.parent == null);

		// The object at a path, active or not, or null: nothing is made
		public static GameObject At(string path)
		{
			string[] parts = path.Split('/');
			Transform t = Objects.Find(o => o.transform.parent == null && o.name == parts[0])?.transform;
			for (int i = 1; i < parts.Length && t != null; i++)
			{
				t = t._children.Find(c => c.name == parts[i]);
			}
			return t?.gameObject;
		}

		public static void Step()
		{
			_frame++;
			double delta = FrameTime * Time.timeScale;
			GameTime += delta;
			_fixedTime += delta;

			List<MonoBehaviour> waiting;
			while ((waiting = Live().FindAll(b => !b._started)).Count > 0)
			{
				foreach (MonoBehaviour b in waiting)
				{
					if (b._started || !b.Alive)
						continue;
					b._started = true;
					b.Call("Start");
				}
			}

			while (_fixedTime >= FrameTime - Tolerance)
			{
				_fixedTime -= FrameTime;
				Send("FixedUpdate");
				Resume(c => c.Wait is WaitForFixedUpdate);
			}

			Send("Update");
			RunInvocations();
			Resume(c => c.Wait == null ? c.Frame < _frame : c.Wait is WaitForSeconds && c.Until <= GameTime + Tolerance);

			if (PendingLoad != null)
				Load();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
			{
				Step();
			}
		}

		// Holds the key down for one frame
		public static void Press(KeyCode key)
		{
			KeysDown.Add(key);
			try
			{
				Step();
			}
			finally
			{
				KeysDown.Clear();
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in Objects.ToArray())
			{
				Object.Destroy(go);
			}
			Coroutines.Clear();
			Invocations.Clear();
			KeysDown.Clear();
			GameTime = 0;
			_fixedTime = 0;
			_frame = 0;
			Building = false;
			PendingLoad = null;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
			{
				if (go.activeInHierarchy)
					live.AddRange(go.GetComponents<MonoBehaviour>());
			}
			return live;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b._started && b.Alive)
					b.Call(message);
			}
		}

		static void RunInvocations()
		{
			foreach (Invocation i in Invocations.ToArray())
			{
				while (Invocations.Contains(i) && i.Time <= GameTime + Tolerance)
				{
					if (i.Repeat < 0 || !i.Owner)
						Invocations.Remove(i);
					else
						i.Time += i.Repeat;
					if (i.Owner && i.Owner.Alive)
						i.Owner.Call(i.Method);
				}
			}
		}

		static void Resume(Predicate<Coroutine> due)
		{
			foreach (Coroutine c in Coroutines.FindAll(due))
			{
				if (!Coroutines.Contains(c))
					continue;
				if (c.Owner.Alive)
					Advance(c);
				else
					Coroutines.Remove(c);
			}
		}

		internal static void Advance(Coroutine c)
		{
			if (!c.Routine.MoveNext())
			{
				Coroutines.Remove(c);
				return;
			}
			c.Wait = c.Routine.Current;
			c.Frame = _frame;
			if (c.Wait is WaitForSeconds wait)
				c.Until = GameTime + wait._seconds;
		}

		// Every root not kept is destroyed, the builder makes the scene, then its scripts wake
		static void Load()
		{
			string name = PendingLoad;
			PendingLoad = null;
			foreach (GameObject go in Roots)
			{
				if (!go._keep)
					Object.Destroy(go);
			}
			Application.loadedLevelName = name;
			Building = true;
			try
			{
				Scenes[name]();
			}
			finally
			{
				Building = false;
			}
			foreach (GameObject go in Roots)
			{
				Wake(go);
			}
		}

		// Awake for the scripts of an active object and its active children
		internal static void Wake(GameObject go)
		{
			if (Building || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				b.Wake();
			}
			foreach (Transform child in go.transform._children.ToArray())
			{
				Wake(child.gameObject);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Done at the end of the frame
		public static void LoadLevel(string name)
		{
			if (!Engine.Scenes.ContainsKey(name))
				throw new ArgumentException("Scene '" + name + "' is not in the build");
			Engine.PendingLoad = name;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}
}
