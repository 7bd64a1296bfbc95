// STAND-IN FOR THE UNITY ENGINE: THE FRAME LOOP, COROUTINES, TIME, LEVELS, INPUT, PLAYERPREFS AND GUI (UNITY IS NOT ON THESE MACHINES)
// MEMBERS MARKED (HOST) ARE NOT UNITY'S: THE HOST PROGRAM USES THEM TO DO THE ENGINE'S PART
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static int frame;
		internal static string levelToLoad;

		//(HOST) AN EMPTY SCENE; PLAYERPREFS STAY
		public static void Clear()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			scripts.Clear();
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			GUI.shown.Clear();
			levelToLoad = null;
		}

		//(HOST) RUNS ONE FRAME
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;

			//AWAKE AND ONENABLE FOR WHAT WAS ADDED OR BECAME ACTIVE, THEN START
			for (int i = 0; i < scripts.Count; i++)
			{
				MonoBehaviour m = scripts[i];
				bool on = m.gameObject.activeInHierarchy;
				if (on && !m.wasActive)
				{
					m.wasActive = true;
					if (!m.awoken)
					{
						m.awoken = true;
						Send(m, "Awake");
					}
					if (m.enabled) Send(m, "OnEnable");
				}
				else if (!on) m.wasActive = false;
			}
			for (int i = 0; i < scripts.Count; i++)
			{
				MonoBehaviour m = scripts[i];
				if (m.wasActive && m.enabled && !m.started && m.gameObject.activeInHierarchy)
				{
					m.started = true;
					Send(m, "Start");
				}
			}

			Triggers();
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed) routines.Remove(r);
				else if (frame > r.frame && Time.now >= r.until) r.Next();
			GUI.shown.Clear();
			Broadcast("OnGUI");

			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (Time.now >= d.Value)
				{
					destroys.Remove(d);
					Remove(d.Key);
				}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				Clear();
				Application.loadedLevelName = level;
				Application.sceneBuilder(level);
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in scripts.ToArray())
				if (m.started && m.enabled && m.gameObject.activeInHierarchy) Send(m, message);
		}

		//ONTRIGGERENTER, THEN ONTRIGGERSTAY, WHILE A TRIGGER OVERLAPS A COLLIDER AND ONE OF THEM MOVES BY A CONTROLLER OR RIGIDBODY
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);

			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(Moves(a) || Moves(b)) || !a.bounds.Intersects(b.bounds)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour) Send((MonoBehaviour)c, message, b);
					foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour) Send((MonoBehaviour)c, message, a);
				}
			touching = now;
		}

		static bool Moves(Collider c) { return c.GetComponent<CharacterController>() != null || c.GetComponent<Rigidbody>() != null; }

		static void Remove(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				scripts.Remove(c as MonoBehaviour);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			scripts.RemoveAll(m => m.gameObject == g);
			g.transform.parent = null;
		}

		//MESSAGES ARE FOUND BY NAME, PRIVATE ONES TOO; AN EXCEPTION IS LOGGED AND THE FRAME GOES ON, AS IN UNITY
		internal static void Send(MonoBehaviour m, string message, params object[] args)
		{
			for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (method == null) continue;
				try
				{
					method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(t.Name + "." + message + ": " + e);
				}
				return;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			r.Next();
		}

		//A COROUTINE: yield return null WAITS A FRAME, WaitForSeconds WAITS SCALED TIME
		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal double until;

			internal void Next()
			{
				bool more;
				try
				{
					more = body.MoveNext();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(owner.GetType().Name + " coroutine: " + e);
					more = false;
				}
				if (!more)
				{
					routines.Remove(this);
					return;
				}
				frame = Engine.frame;
				WaitForSeconds wait = body.Current as WaitForSeconds;
				until = wait == null ? 0 : Time.now + wait.seconds;
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static string[] levels = new string[0];	//(HOST) THE LEVELS IN BUILD ORDER, 0 THE MENU
		public static Action<string> sceneBuilder;	//(HOST) BUILDS A LEVEL'S SCENE
		public static string loadedLevelName = "";

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>();	//(HOST) THE KEYS HELD
		public static Dictionary<string, float> axes = new Dictionary<string, float>();	//(HOST) THE AXES MOVED

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}
	}

	//KEPT IN MEMORY
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class GUIStyle { }

	//NO POINTER HERE: BUTTONS ARE NEVER PRESSED
	public static class GUI
	{
		public static List<string> shown = new List<string>();	//(HOST) THE TEXTS OF THE BOXES AND BUTTONS DRAWN IN THE LAST FRAME
		public static Color color = Color.white;
		public static int depth;

		public static void Box(Rect position, string text, GUIStyle style) { shown.Add(text); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			shown.Add(text);
			return false;
		}
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
