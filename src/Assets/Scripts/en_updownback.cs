/*
 * Runs three timed phases after jalan: move left for delay1 seconds, move vertically for delay2,
 * then move horizontally the other way for delay3 before being destroyed.
 */
using UnityEngine;
using System.Collections;

public class en_updownback : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	bool maju=false;
	bool updown=false;
	public float yspeed;
	public float xspeed;
	public float delay1;
	public float delay2;
	public float delay3;
	void jalan(){
	maju=true;
	StartCoroutine(tahap1());
		}
	IEnumerator tahap1(){
		yield return new WaitForSeconds(delay1);
		StartCoroutine (tahap2());
		maju=false;
		updown=true;
		
	}
	IEnumerator tahap2(){
		yield return new WaitForSeconds(delay2);
		StartCoroutine (tahap3());
		maju=true;
		updown=false;
		// Flipping the sign reverses the horizontal direction: xspeed 2 first moves left, then
		// right.
		xspeed=-xspeed;
		
	}
	IEnumerator tahap3(){
		yield return new WaitForSeconds(delay3);
		Destroy(gameObject);
		
	}
	// Update is called once per frame
	void Update () {
		if(maju){
		Vector3 pos=transform.position;
		pos.x-=xspeed*Time.deltaTime;
		transform.position=pos;}
		if(updown){
		Vector3 pos=transform.position;
		pos.y+=yspeed*Time.deltaTime;
		transform.position=pos;}
	}
}
