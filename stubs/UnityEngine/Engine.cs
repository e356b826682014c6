// Plain stand-in for the Unity engine's player loop, scene loading, input, time, settings and web requests.
// Engine is the host's side: it registers one scene builder per build index and runs frames at a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.05f;
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		internal static int pendingLevel = -1;
		static int frame;
		static bool building;
		// Scenes built so far, for the host to tell that a command loaded one.
		public static int Loads { get; private set; }

		// Starts a run afresh: no objects, no settings, time at zero, then builds the scene.
		public static void Start(int level)
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			PlayerPrefs.values.Clear();
			Time.time = 0;
			pendingLevel = -1;
			Load(level);
		}

		// One frame: the host's action (a click), Start, Update, coroutines, LateUpdate, then destroys and a level load.
		public static void Frame(Action hostAction = null)
		{
			frame++;
			Time.deltaTime = Step;
			Time.time += Step;
			if (hostAction != null) Guard(hostAction);
			List<MonoBehaviour> list = behaviours.ToList();
			foreach (MonoBehaviour b in list)
			{
				if (!Live(b) || b.started) continue;
				b.started = true;
				object result = Call(b, "Start");
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			foreach (MonoBehaviour b in list) if (Live(b) && b.started) Call(b, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.Ready) r.Step();
			}
			foreach (MonoBehaviour b in list) if (Live(b) && b.started) Call(b, "LateUpdate");
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			Input.EndFrame();
			if (pendingLevel < 0) return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
			Load(level);
		}

		static void Load(int level)
		{
			Application.loadedLevel = level;
			Loads++;
			int first = objects.Count;
			building = true;
			Scenes[level]();
			building = false;
			foreach (GameObject g in objects.Skip(first).ToList()) foreach (Component c in g.components.ToList()) Wake(c);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Kill(Object o)
		{
			GameObject g = o as GameObject;
			if ((object)g == null)
			{
				Component c = (Component)o;
				if (c.destroyed) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
				return;
			}
			if (g.destroyed) return;
			g.transform.SetParent(null, false);
			foreach (GameObject x in g.Tree().ToList())
			{
				x.destroyed = true;
				objects.Remove(x);
				foreach (Component c in x.components) { c.destroyed = true; behaviours.Remove(c as MonoBehaviour); }
			}
		}

		// Awake once the object is active, then OnEnable while enabled; deferred while a scene is being built.
		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (building || b == null || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled) Call(b, "OnEnable");
		}

		internal static void WakeTree(GameObject g)
		{
			foreach (GameObject x in g.Tree().Where(x => x.activeInHierarchy).ToList()) foreach (Component c in x.components.ToList()) Wake(c);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static object Call(MonoBehaviour b, string name)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return null;
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Report(e); }
		}

		// Printed as the engine's console does, and the loop goes on.
		static void Report(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n  " + at);
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			IEnumerator body;
			object wait;
			int since;
			float start;

			internal Routine(MonoBehaviour owner, IEnumerator body)
			{
				this.owner = owner;
				this.body = body;
				routines.Add(this);
			}

			internal bool Ready
			{
				get
				{
					if (since >= frame) return false;
					if (wait is WaitForSeconds) return Time.time - start >= ((WaitForSeconds)wait).seconds - 1e-4f;
					return !(wait is WWW) || ((WWW)wait).isDone;
				}
			}

			internal void Step()
			{
				bool more = false;
				try { more = body.MoveNext(); }
				catch (Exception e) { Report(e); }
				if (!more)
				{
					routines.Remove(this);
					return;
				}
				wait = body.Current;
				since = frame;
				start = Time.time;
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return Engine.pendingLevel >= 0; } }
		/// <summary>
		/// This always reports Android, unlike Unity, which reports the platform it is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			if (Engine.Scenes.ContainsKey(index)) Engine.pendingLevel = index;
			else Console.WriteLine("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum KeyCode { Escape = 27, V = 118 }

	// Set by the host; keys hold for one frame, the mouse button until the host changes it.
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool pressed, wasPressed;
		public static Vector3 mousePosition { get; private set; }

		public static void Press(KeyCode key) { keys.Add(key); }

		public static void Mouse(Vector3 position, bool press)
		{
			mousePosition = position;
			pressed = press;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Keys last only one frame here, so GetKey gives the same answer as GetKeyDown. In Unity,
		/// GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(string name) { return keys.Any(k => k.ToString().ToLowerInvariant() == name); }
		/// <summary>
		/// The button number is ignored, so every button reads as the one mouse button that the
		/// host sets. Unity tells buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return pressed && !wasPressed; }
		public static bool GetMouseButtonUp(int button) { return !pressed && wasPressed; }

		internal static void EndFrame()
		{
			keys.Clear();
			wasPressed = pressed;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 x 480, unlike Unity, which reports the size of the actual
		/// display.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A real HTTP GET; the default proxy settings apply.
	public class WWW
	{
		readonly Task<string> request;

		public WWW(string url) { request = Get(url); }

		static async Task<string> Get(string url)
		{
			using (HttpClient client = new HttpClient())
			{
				HttpResponseMessage response = await client.GetAsync(url);
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync();
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
		public string data { get { return request.Result; } }
	}

	public class UnityException : Exception { }
}
