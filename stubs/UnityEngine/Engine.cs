// Stand-in for the Unity engine's player loop and its static services (Time, Input, PlayerPrefs,
// GUI...). The host builds a scene with new GameObject(...) and runs it with Engine.Frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// The keys the host holds down in this frame.
		public static HashSet<string> keys = new HashSet<string>();

		// Empties the scene and restarts the clock; PlayerPrefs and static fields stay, as across a
		// level load.
		public static void Clear()
		{
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			touching.Clear();
			keys.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			AudioListener.volume = 1;
			Application.loadedLevel = 0;
		}

		// Runs one frame: Awake, Start, triggers, Update, coroutines, OnGUI, then the destroyed
		// objects leave.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			Triggers();
			Run(scripts, "Update");
			foreach (var r in routines.ToList())
			{
				if (r.wake < Time.time && routines.Remove(r))
				{
					Step(r.owner, r.routine);
				}
			}
			Run(scripts, "OnGUI");
			foreach (GameObject gone in destroyed)
			{
				Remove(gone);
			}
			destroyed.Clear();
		}

		static void Run(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour script in scripts)
			{
				if (script.enabled && script.gameObject.activeInHierarchy)
				{
					Send(script, message);
				}
			}
		}

		// Messages are found by name, public or not.
		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				object result = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (result is IEnumerator)
				{
					Step(script, (IEnumerator)result);
				}
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, wait == null ? Time.time : Time.time + wait.seconds));
			}
		}

		// OnTriggerEnter goes to both objects when two enabled colliders, one a trigger, start to
		// overlap.
		static void Triggers()
		{
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
						{
							a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter", b));
							b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter", a));
						}
					}
				}
			}
			touching = now;
		}

		static void Remove(GameObject gone)
		{
			objects.Remove(gone);
			routines.RemoveAll(r => r.owner.gameObject == gone);
			foreach (Transform child in gone.transform.children.ToList())
			{
				Remove(child.gameObject);
			}
			if (gone.transform.parent != null)
			{
				gone.transform.parent.children.Remove(gone.transform);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;
	}

	public static class Input
	{
		public static bool GetKey(string name)
		{
			return Engine.keys.Contains(name);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	// What a player would hear or see is printed as one line.
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine("[" + Time.time.ToString("0.00") + "] " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Debug.Log("load level " + index);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// There is no screen or mouse here: buttons are never pressed and nothing is drawn.
	public static class GUI
	{
		public static Color color = Color.white;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return false;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public class GUIStyle
	{
	}

	public class Texture : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
