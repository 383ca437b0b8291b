/*
 * Fires fans of pooled bullets every delay seconds while a tween swings the fan's start angle;
 * atak starts both, and shooting stops waktu seconds later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class en_atak : MonoBehaviour {
	public float angle;
	public float angle2;
	public int jml;
	public bulletmoving peluru;
	public float angleto;
	public float movetime;
	public float delay;
	public float waktu;
	public int looptime;
	// Use this for initialization
	void Start () {
		peluru.CreatePool();

		}
	void atak(){
		StartCoroutine (endatak());
		StartCoroutine (shot ());
		// The tween writes the angle field itself, so each later volley reads the moved angle.
		TweenParms pr = new TweenParms ().Prop ("angle",angle+angleto).Loops (looptime, LoopType.Yoyo);
		HOTween.To (this, movetime, pr);
	}

	IEnumerator shot(){
		float dif = angle2 - angle;
		for(int i=0;i<jml;i++)
		{
			// Spreads jml bullets from angle toward angle2, excluding angle2: angle 0, angle2 90
			// and jml 3 give 0, 30 and 60.
			float ang=angle+(dif/jml)*i;
			peluru.Spawn(transform.position, Quaternion.Euler(new Vector3(0,0,ang)));
		}
		yield return new WaitForSeconds(delay);
		StartCoroutine (shot ());
	}
	IEnumerator endatak(){
		yield return new WaitForSeconds (waktu);
		StopAllCoroutines ();
	}
	void del(){
		this.Recycle<en_atak>();
	}
	// Update is called once per frame
	void Update () {
	
		}
}
