/*
 * Spawns jml pooled copies of myunit at its own position, delay seconds apart, then destroys
 * itself; jml 3 spawns at 0, delay and 2×delay and destroys at 3×delay.
 */
using UnityEngine;
using System.Collections;

public class wavecontrol : MonoBehaviour {

	public Transform myunit;
	public int jml;
	public float delay;
	public float twndelay;
	// Use this for initialization
	void Start () {
		ObjectPoolExtensions.CreatePool<Transform> (myunit);
		StartCoroutine(spawnunit ());
	}

	IEnumerator spawnunit()
	{
		ObjectPoolExtensions.Spawn<Transform>(myunit,transform.position);
		yield return new WaitForSeconds (delay);
		jml--;
		if (jml > 0) {
			StartCoroutine (spawnunit ());
		} else {
			Destroy(gameObject);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
