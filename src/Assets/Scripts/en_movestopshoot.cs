/*
 * Move-stop-shoot pattern driven by messages: jalan moves the object left for delay1 seconds, then
 * it halts and sends tembak. After delay2 it sends stoptembak and resumes moving for good.
 */
using UnityEngine;
using System.Collections;

public class en_movestopshoot : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	bool maju;
	public float delay1;
	public float delay2;
	public float speed;
	void jalan(){
		maju=true;
		StartCoroutine (tahap1());
	}
	IEnumerator tahap1(){
		yield return new WaitForSeconds(delay1);
		StartCoroutine (tahap2());
		maju=false;
		SendMessage("tembak");
	}
	
	IEnumerator tahap2(){
		yield return new WaitForSeconds(delay2);
		SendMessage("stoptembak");
		maju=true;
		StopAllCoroutines();
	}
	// Update is called once per frame
	void Update () {
	if(maju){
		Vector3 pos=transform.position;
		pos.x-=speed*Time.deltaTime;
		transform.position=pos;}
	}
}
