// Stand-in of the Unity engine's values and built-in components that the scripts use; no renderer, no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3 (1, 0);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public void Normalize ()
		{
			this = magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	/// <summary>
	/// A rotation in this stub is a single angle about z, and no other axes are held.
	/// </summary>
	public struct Quaternion
	{
		internal float angle;

		public static Quaternion identity => new Quaternion ();
		public Vector3 eulerAngles => new Vector3 (0, 0, (angle % 360 + 360) % 360);
		public static Quaternion Euler (Vector3 euler) => new Quaternion { angle = euler.z };

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			float d = ((b.angle - a.angle) % 360 + 540) % 360 - 180;
			return Euler (new Vector3 (0, 0, a.angle + d * Math.Clamp (t, 0, 1)));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float c = Mathf.Cos (q.angle * Mathf.Deg2Rad), s = Mathf.Sin (q.angle * Mathf.Deg2Rad);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
		public Vector3 extents => size * 0.5f;
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Sin (float f) => (float)Math.Sin (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public class Sprite : Object
	{
		public Vector2 size;

		public Sprite (float width, float height)
		{
			size = new Vector2 (width, height);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
		public bool enabled = true;

		public Bounds bounds {
			get { return new Bounds { size = new Vector3 (sprite.size.x * transform.localScale.x, sprite.size.y * transform.localScale.y) }; }
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		/// <summary>
		/// PlayOneShot makes no sound and keeps no state in this stub.
		/// </summary>
		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class Collider2D : Component
	{
		public Vector2 size;

		Vector3 half => new Vector3 (size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2);

		/// <summary>
		/// Boxes overlap by position and scale alone here and ignore rotation, which Unity's 2D
		/// colliders follow.
		/// </summary>
		internal bool overlaps (Collider2D o)
		{
			Vector3 d = transform.position - o.transform.position;
			return Math.Abs (d.x) < half.x + o.half.x && Math.Abs (d.y) < half.y + o.half.y;
		}

		internal bool contains (Vector3 p)
		{
			Vector3 d = transform.position - p;
			return Math.Abs (d.x) <= half.x && Math.Abs (d.y) <= half.y;
		}
	}

	// Plays the events of an animation clip: once enabled, sends each event's name at its time.
	public class Animation : Component
	{
		public float[] times;
		public string[] events;
		float clock;

		void OnEnable ()
		{
			clock = 0;
		}

		void Update ()
		{
			float last = clock;
			clock += Time.deltaTime;
			for (int i = 0; i < times.Length; i++)
				if (times [i] >= last && times [i] < clock)
					SendMessage (events [i]);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here rather than read from the display.
		/// </summary>
		public static int width = 480, height = 800;
	}

	public class Camera : Component
	{
		float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}

		Vector3 half => new Vector3 (orthographicSize * Screen.width / Screen.height, orthographicSize);

		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3 (p.x + (position.x * 2 - 1) * half.x, p.y + (position.y * 2 - 1) * half.y, p.z + position.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return ViewportToWorldPoint (new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3 ((d.x / half.x + 1) / 2 * Screen.width, (d.y / half.y + 1) / 2 * Screen.height, d.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = ScreenToWorldPoint (position) };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Unity's Physics.Raycast finds only 3D colliders. This stub returns the 2D collider that
		/// contains the ray's origin, taking the lowest z first.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			Collider2D hit = Engine.colliders ().Where (c => c.contains (ray.origin)).OrderBy (c => c.transform.position.z).FirstOrDefault ();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public enum KeyCode
	{
		UpArrow, DownArrow, RightArrow, LeftArrow, Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Input as the host sets it: the keys and mouse button 0 held this frame, the mouse position and the touches.
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static bool mouse;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> last = new HashSet<KeyCode> ();
		internal static bool lastmouse;

		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches [index];
		public static bool GetKey (KeyCode key) => keys.Contains (key);
		public static bool GetKeyDown (KeyCode key) => keys.Contains (key) && !last.Contains (key);
		/// <summary>
		/// Only button 0 can ever be held in this stub.
		/// </summary>
		public static bool GetMouseButton (int button) => button == 0 && mouse;
	}

	// Kept in a small file, so that what is saved outlives the program.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are stored as key=value lines in a text file next to the program, rather than in
		/// Unity's per-platform store.
		/// </summary>
		public static string file = Path.Combine (AppContext.BaseDirectory, "playerprefs.txt");

		static Dictionary<string, int> read ()
		{
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
		}

		public static int GetInt (string key)
		{
			return read ().GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			var prefs = read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}
}
