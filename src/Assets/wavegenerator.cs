/*
 * Schedules enemies in three modes. Wave and shooter modes each run a spawn loop that chains
 * through gantimode, while modedelay flips between them after random spans. After delayboss
 * seconds bosdelay stops every coroutine and spawns the next boss in order. Update waits until no
 * enemy-tagged objects remain, then restarts the wave loop and both timers.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class wavegenerator : MonoBehaviour {
	
	public Transform[] waves;
	public Transform[] shooters;
	public Transform[] bosses;
	private float delay;
	public float delay1;
	public float delay2;
	private string curmode = "wave";
	public float delayboss;
	int boslv;
	// Use this for initialization
	void Start () {
		HOTween.Init (false, true, false);
		foreach(Transform tr in shooters)
		{
			ObjectPoolExtensions.CreatePool<Transform> (tr);
		}
		StartCoroutine (spawnwave());
		StartCoroutine (modedelay (delay1));
		StartCoroutine (bosdelay (delayboss));
	}

	IEnumerator spawnwave()
	{
		Transform go = waves[Random.Range(0,waves.Length)];
		Instantiate(go);
		// Waves come every 1.75 to 2.75 s; shooters below come every 0.45 to 1.45 s.
		delay = Random.Range (0f,1f) + 1.75f;

		yield return new WaitForSeconds (delay);
		gantimode ();
	}

	IEnumerator spawnshooter()
	{
		Transform go = shooters[Random.Range(0,shooters.Length)];
		ObjectPoolExtensions.Spawn<Transform>(go);
		delay = Random.Range (0f,1f) + 0.45f;
		
		yield return new WaitForSeconds (delay);
		gantimode ();
	}

	IEnumerator modedelay(float f)
	{
		yield return new WaitForSeconds (f);
		if (curmode == "wave") {
			curmode = "shooter";
			// delay2 is a float, so this picks a float span from 1 to delay2 seconds.
			StartCoroutine(modedelay(Random.Range(1,delay2)));
		} else if (curmode == "shooter") {
			curmode = "wave";
			StartCoroutine(modedelay(Random.Range(1,delay1)));
		}
	}

	IEnumerator bosdelay(float f)
	{
		yield return new WaitForSeconds (delayboss);
		StopAllCoroutines ();
		curmode = "boss";
		Instantiate (bosses[boslv]);
		// boslv wraps to 0 after the last boss, so bosses repeat in order.
		boslv++;
		if (boslv >= bosses.Length) {
			boslv=0;
		}

	}
	

	void gantimode()
	{
		if (curmode == "wave") {
			StartCoroutine(spawnwave());
		} else if (curmode == "shooter") {
			StartCoroutine(spawnshooter());
		}
	}

	public void stoop()
	{
		StopAllCoroutines ();
	}

	// Update is called once per frame
	void Update () {
		if (curmode == "boss") {
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
			if(enemies.Length == 0)
			{
				curmode = "wave";
				StartCoroutine(spawnwave());
				StartCoroutine (modedelay (Random.Range (1, delay1)));
				StartCoroutine (bosdelay (delayboss));
			}
		}
	}
}
