// Stand-in of the Unity engine's player loop, driven by the host: frames, messages, coroutines, 2D triggers, scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static bool quit;
		internal static List<GameObject> all = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		static List<routine> routines = new List<routine> ();
		static HashSet<Component> started = new HashSet<Component> ();
		/// <summary>
		/// Every overlapping pair of active colliders gets OnTriggerEnter2D here when the overlap
		/// begins. Unity also requires a trigger and a Rigidbody2D, and this stub sends no stay or
		/// exit messages.
		/// </summary>
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		class routine
		{
			public Component owner;
			public IEnumerator it;
			public float until;
			public bool dead;
		}

		public static GameObject prefab (GameObject g)
		{
			drop (g, false);
			return g;
		}

		public static void frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Component c in live ())
				if (started.Add (c))
					call (c, "Start");
			triggers ();
			if (Input.mouse && !Input.lastmouse && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out RaycastHit hit))
				send (hit.transform.gameObject, "OnMouseDown");
			foreach (Component c in live ())
				call (c, "Update");
			foreach (routine r in routines.ToArray ())
				if (!r.dead && r.until <= Time.time)
					step (r);
			Holoville.HOTween.HOTween.update ();
			foreach (GameObject g in doomed.ToArray ())
				kill (g);
			doomed.Clear ();
			if (Application.next != null)
				load ();
			Input.last = new HashSet<KeyCode> (Input.keys);
			Input.lastmouse = Input.mouse;
		}

		static IEnumerable<Component> live ()
		{
			return all.ToArray ().SelectMany (g => g.components.ToArray ()).Where (c => c.gameObject.activeInHierarchy);
		}

		internal static Collider2D[] colliders ()
		{
			return live ().OfType<Collider2D> ().ToArray ();
		}

		static void triggers ()
		{
			var old = touching;
			touching = new HashSet<(Collider2D, Collider2D)> ();
			Collider2D[] cs = colliders ();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
					if (cs [i].overlaps (cs [j]))
						touching.Add ((cs [i], cs [j]));
			foreach (var (a, b) in touching.ToArray ())
				if (!old.Contains ((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) {
					send (a.gameObject, "OnTriggerEnter2D", b);
					send (b.gameObject, "OnTriggerEnter2D", a);
				}
		}

		static void load ()
		{
			string name = Application.next;
			Application.next = null;
			foreach (GameObject g in all.ToArray ())
				if (g.transform.parent == null && !g.kept)
					kill (g);
			int n = all.Count;
			scenes [name] ();
			Application.loadedLevelName = name;
			foreach (GameObject g in all.Skip (n).ToArray ())
				if (g.transform.parent == null)
					wake (g);
		}

		internal static void wake (GameObject g)
		{
			if (g.activeInHierarchy) {
				notify (g, "Awake");
				notify (g, "OnEnable");
			}
		}

		internal static void notify (GameObject g, string message)
		{
			foreach (Component c in g.components.ToArray ()) {
				call (c, message);
				if (message == "OnDisable") {
					stop (c, null);
					touching.RemoveWhere (p => p.Item1 == c || p.Item2 == c);
				}
			}
			foreach (Transform t in g.transform.children.ToArray ())
				if (t.gameObject.active)
					notify (t.gameObject, message);
		}

		static void kill (GameObject g)
		{
			if (g.destroyed)
				return;
			if (g.activeInHierarchy)
				notify (g, "OnDisable");
			g.transform.parent = null;
			drop (g, true);
		}

		static void drop (GameObject g, bool destroyed)
		{
			g.destroyed = destroyed;
			all.Remove (g);
			foreach (Transform t in g.transform.children)
				drop (t.gameObject, destroyed);
		}

		internal static bool send (GameObject g, string name, params object[] args)
		{
			bool found = false;
			foreach (Component c in g.components.ToArray ())
				found |= call (c, name, args);
			return found;
		}

		static bool call (Component c, string name, params object[] args)
		{
			Type t = c.GetType ();
			if (!methods.TryGetValue ((t, name), out MethodInfo m))
				methods [(t, name)] = m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Debug.Log (t.Name + ": " + e.InnerException);
			}
			return true;
		}

		internal static void start (Component owner, IEnumerator it)
		{
			routine r = new routine { owner = owner, it = it };
			routines.Add (r);
			step (r);
		}

		static void step (routine r)
		{
			bool more = false;
			try {
				more = r.it.MoveNext ();
			} catch (Exception e) {
				Debug.Log (r.owner.GetType ().Name + ": " + e);
			}
			// Only WaitForSeconds may be yielded here. A yield of null, which Unity treats as a
			// one-frame wait, fails this cast.
			if (more && !r.dead)
				r.until = Time.time + ((WaitForSeconds)r.it.Current).seconds;
			else
				routines.Remove (r);
		}

		internal static void stop (Component owner, string name)
		{
			foreach (routine r in routines.Where (r => r.owner == owner && (name == null || r.it.GetType ().Name.StartsWith ("<" + name + ">"))).ToArray ()) {
				r.dead = true;
				routines.Remove (r);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		internal static string next;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			next = name;
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
