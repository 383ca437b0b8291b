/*
 * Fires one bullet per angle entry, waiting the matching delay entry after each, then pauses
 * alldelay seconds and repeats until stoop; delay must be at least as long as angle.
 */
using UnityEngine;
using System.Collections;

public class en_shoot3 : MonoBehaviour {
	public float[] angle;
	public float[] delay;
	public float alldelay;
	public bulletmoving peluru;
	// Use this for initialization
	void Start () {
		peluru.CreatePool();
	}
	public void attack(){
		StartCoroutine (shot());
	}
	IEnumerator shot(){
		for(int i=0;i<angle.Length;i++){
			peluru.Spawn(transform.position, Quaternion.Euler (new Vector3 (0, 0, angle[i])));
			yield return new WaitForSeconds(delay[i]);
		}
		yield return new WaitForSeconds(alldelay);
		StartCoroutine (shot());
	}
	public void stoop(){
		StopAllCoroutines();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
