// Replacement of the ObjectPool script the game uses: keeps recycled copies of a prefab and hands them out again.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>> ();
	static Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject> ();

	public static void CreatePool<T> (T prefab) where T : Component
	{
		pools.TryAdd (prefab.gameObject, new List<GameObject> ());
	}

	internal static T Spawn<T> (T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		if (!pools.TryGetValue (prefab.gameObject, out List<GameObject> free))
			return (T)Object.Instantiate (prefab, position, rotation);
		free.RemoveAll (g => g.destroyed);
		GameObject obj;
		if (free.Count > 0) {
			obj = free [0];
			free.RemoveAt (0);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive (true);
		} else
			obj = ((T)Object.Instantiate (prefab, position, rotation)).gameObject;
		spawned [obj] = prefab.gameObject;
		return obj.GetComponent<T> ();
	}

	internal static void Recycle (GameObject obj)
	{
		if (spawned.Remove (obj, out GameObject prefab)) {
			obj.SetActive (false);
			pools [prefab].Add (obj);
		} else
			Object.Destroy (obj);
	}
}

public static class ObjectPoolExtensions
{
	public static void CreatePool<T> (this T prefab) where T : Component
	{
		ObjectPool.CreatePool (prefab);
	}

	public static T Spawn<T> (this T prefab) where T : Component
	{
		return ObjectPool.Spawn (prefab, prefab.transform.position, prefab.transform.rotation);
	}

	public static T Spawn<T> (this T prefab, Vector3 position) where T : Component
	{
		return ObjectPool.Spawn (prefab, position, prefab.transform.rotation);
	}

	public static T Spawn<T> (this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return ObjectPool.Spawn (prefab, position, rotation);
	}

	public static void Recycle<T> (this T obj) where T : Component
	{
		ObjectPool.Recycle (obj.gameObject);
	}
}
