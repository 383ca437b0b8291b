/*
 * Fires single pooled bullets after jalan: the first after delay, then jml more at the same
 * interval, each either at a fixed angle or aimed at the Player's current position.
 */
using UnityEngine;
using System.Collections;

public class en_shoot : MonoBehaviour {
	public bulletmoving peluru;
	public bool autoaim=false;
	public float angle;
	public float delay;
	public int jml;
	void Start(){
		peluru.CreatePool ();
		
	}
	void jalan(){
		StartCoroutine (toshoot());
	}
	IEnumerator toshoot()
	{
		yield return new WaitForSeconds (delay);
		if(autoaim){
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		Vector3 cur=transform.position;
		Vector3 dir=(player.transform.position - cur);
		dir.Normalize ();
		float ang=Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		peluru.Spawn(transform.position, Quaternion.Euler(new Vector3(0,0,ang)));
		}else{peluru.Spawn(transform.position, Quaternion.Euler(new Vector3(0,0,angle)));}
		// jml counts the remaining repeats, so jml 2 gives three shots; the count is used up, not
		// reset.
		if(jml>0){
		jml--;
			
		StartCoroutine (toshoot());
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
