/*
 * Fires a volley from the gun points on a fixed interval while alive, with a timed power-up that
 * widens the volley. Update starts a reload coroutine after each volley to reopen firing, and mati
 * stops it.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections;

public class playershoot : MonoBehaviour {


	public int lvl = 1;
	public float delay;
	public Transform[] guns;
	public bulletmoving peluru;
	bool canshoot=true;
	bool ded;
	public AudioClip soot;
	public int maxenergy;
	private int energydelay;
	private int energy;
	public Transform[] gun2;
	public float[] angle;

	// Use this for initialization
	void Start () {
		ObjectPool.CreatePool<bulletmoving> (peluru);
		energy = maxenergy;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("powerup")) {
			Destroy (other.gameObject);
			lvl = 2;
			StartCoroutine (pow());
		}
	}


	IEnumerator pow()
	{
		yield return new WaitForSeconds (4);
		lvl = 1;
	}

	IEnumerator reload(float t)
	{
		yield return new WaitForSeconds (t);
		canshoot = true;
	}

	public void mati()
	{
		ded = true;
	}

	public float cekenergi()
	{
		return (float)energy / maxenergy;
	}

	void Update () {
		// With lvl 1 only guns[0] and guns[1] fire; lvl 2, set for 4 seconds by a powerup pickup,
		// fires every entry.
		if (canshoot && !ded) {
			canshoot=false;
			StartCoroutine(reload(delay));
			int jml = guns.Length;
			if (lvl == 1) {
				jml = 2;
			}
			for(int i=0;i<jml;i++)
			{
				ObjectPoolExtensions.Spawn<bulletmoving>(peluru,guns[i].position,Quaternion.Euler(new Vector3(0,0,90)));
			}
			audio.PlayOneShot(soot);
		}
	}
}
