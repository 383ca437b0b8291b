/*
 * An enemy that advances, stops to shoot, then leaves. jalan moves it left for delay1 seconds, and
 * it then fires whenever canshoot is set, once per delayshoot. After delay2 it stops shooting and
 * moves again. With homing set it flies along its last aimed direction at speed2, and with
 * destroyafter above zero it is destroyed that many seconds later.
 */
using UnityEngine;
using System.Collections;

public class en_shootrun : MonoBehaviour
{
	private bool maju = false;
		public float delayshoot = 0.5f;
		public float delay1 = 1.7f;
		public float delay2 = 1f;
		public float speed = 3;
		bool canshoot=false;
		public bulletmoving peluru;
		Vector2 arah=new Vector2();
		public float speed2;
		public bool homing=false;
		public float destroyafter=0;
		private bool kabur=false;
		// Use this for initialization
		void Start ()
		{
			peluru.CreatePool ();
		}
		void jalan ()
		{
				maju = true;
				StartCoroutine (tahap1 ());
		}
		
		IEnumerator tahap2 ()
		{
				yield return new WaitForSeconds (delay2);
				canshoot = false;
				maju = true;
				kabur = true;
				// This also stops noshoot, so canshoot stays off from here.
				StopAllCoroutines ();
				if (destroyafter > 0) {
						StartCoroutine (del ());
						// speed2 replaces speed only when a destroy timer is set; the homing
						// escape already uses speed2 through arah.
						speed = speed2;
				}
		}
		
		IEnumerator del ()
		{
				yield return new WaitForSeconds (destroyafter);
				Destroy (gameObject);
		}

	void shoot(){
		// 180 degrees fires straight left when not homing.
		float ang=180;
		if(homing){
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		Vector3 cur=transform.position;
		Vector3 dir=(player.transform.position - cur);
		dir.Normalize ();
		ang=Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		float rdg=ang*Mathf.Deg2Rad;
			arah=new Vector2(Mathf.Cos(rdg)*speed2,Mathf.Sin(rdg)*speed2);
			transform.Rotate(new Vector3(0,0,ang));
		}
		peluru.Spawn (transform.position, Quaternion.Euler (new Vector3 (0, 0, ang)));
		canshoot=false;
		StartCoroutine(noshoot());
	}
	IEnumerator noshoot(){
		yield return new WaitForSeconds (delayshoot);
		canshoot = true;
	}
	IEnumerator tahap1 ()
	{
			yield return new WaitForSeconds (delay1);
			StartCoroutine (tahap2 ());
			maju = false;
		canshoot = true;
	}
		// Update is called once per frame
		void Update ()
		{
				if (maju) {
						Vector3 pos = transform.position;
			if(kabur && homing){
								pos.x += arah.x * Time.deltaTime;
				pos.y += arah.y * Time.deltaTime;
			}else{
						pos.x -= speed * Time.deltaTime;}
						transform.position = pos;
				}
			if(canshoot){shoot();}
		}
}
