// Stand-in of the Unity 4 engine's objects: GameObject, its components and Transform, as the scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			Transform t = original is GameObject g ? g.transform : ((Component)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object> ();
			GameObject copy = g.clone (map, null);
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						if (v is Object o && map.ContainsKey (o))
							f.SetValue (c, map [o]);
						else if (v is Object[] a) {
							Array b = (Array)a.Clone ();
							for (int i = 0; i < a.Length; i++)
								if (a [i] != null && map.ContainsKey (a [i]))
									b.SetValue (map [a [i]], i);
							f.SetValue (c, b);
						}
					}
			copy.name = g.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.wake (copy);
			return (Object)map [original];
		}

		/// <summary>
		/// Only a GameObject is accepted here and a component fails the cast, while Unity would
		/// remove just that component.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.doomed.Add ((GameObject)obj);
		}

		/// <summary>
		/// Only a GameObject is accepted here, while Unity also takes a component and keeps its
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.Prepend<Object> (g)).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, kept, destroyed;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.all.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public SpriteRenderer renderer { get { return GetComponent<SpriteRenderer> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.notify (this, value ? "OnEnable" : "OnDisable");
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName)
		{
			if (!Engine.send (this, methodName))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only an exact name matches in this stub, while Unity's Find also reads a path separated
		/// by slashes.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.all.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		internal GameObject clone (Dictionary<object, object> map, Transform parent)
		{
			GameObject g = new GameObject (name) { tag = tag, active = active };
			map [this] = g;
			map [transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.angle = transform.angle;
			foreach (Component c in components.Skip (1)) {
				Component n = c.copy ();
				n.gameObject = g;
				g.components.Add (n);
				map [c] = n;
			}
			foreach (Transform t in transform.children)
				t.gameObject.clone (map, g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public SpriteRenderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}

		internal Component copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.start (this, routine);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.stop (this, methodName);
		}

		public void StopAllCoroutines ()
		{
			Engine.stop (this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal float angle;
		internal List<Transform> children = new List<Transform> ();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		/// <summary>
		/// World position here adds the parents' positions and rotations but ignores their scale,
		/// unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Euler (new Vector3 (0, 0, -up.rotation.angle)) * (value - up.position); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (new Vector3 (0, 0, angle + (up == null ? 0 : up.rotation.angle))); }
			set { angle = value.angle - (up == null ? 0 : up.rotation.angle); }
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		/// <summary>
		/// Only the z angle is applied here, and x and y rotation is dropped, unlike Unity.
		/// </summary>
		public void Rotate (Vector3 eulerAngles)
		{
			angle += eulerAngles.z;
		}
	}
}
