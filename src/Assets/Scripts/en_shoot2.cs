/*
 * A repeating gun that fires from poss: tembak starts a loop that spawns one bullet or a spread of
 * jml bullets every delay seconds until stoptembak. A spread is either even or random within the
 * arc, and with autoaim the arc is centred on the Player.
 */
using UnityEngine;
using System.Collections;

public class en_shoot2 : MonoBehaviour
{
	public bulletmoving peluru;
		public Transform poss;
		public float angle;
		public float angle2;
		public float delay;
		public bool israndom = false;
		public bool autoaim = false;

				bool mulai = false;
		public int jml = 1;
		// Use this for initialization
		void Start ()
		{
		peluru.CreatePool ();
		
		}
	public void tembak(){
		mulai=true;
		StartCoroutine (shoot ());
	}
	public void stoptembak(){
		mulai=false;
		StopAllCoroutines ();
	}
		IEnumerator shoot ()
		{
		float ang=0;
		if (autoaim) {
				GameObject player = GameObject.FindGameObjectWithTag ("Player");
				Vector3 cur = poss.position;
				Vector3 dir = (player.transform.position - cur);
				dir.Normalize ();
				ang = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		}
		if(jml>1)
		{
				
						float dif = angle2 - angle;
						if (autoaim) {
				// With autoaim, angle2 acts as the arc width: aiming at 90 with angle2 60 gives
				// start 60 and bullets at 60, 80 and 100 for jml 3. This overwrites the angle
				// field.
				angle=ang-(angle2/2);
				dif=angle2;
			}
						for (int i=0; i<jml; i++) {
								float an = angle + (dif / jml) * i;
								if (israndom) {
										an = angle + Random.Range (0, dif);
								}
								peluru.Spawn (poss.position, Quaternion.Euler (new Vector3 (0, 0, an)));
						}
				} else {
			if(autoaim){angle=ang;}
						peluru.Spawn (poss.position, Quaternion.Euler (new Vector3 (0, 0, angle)));
				}
		yield return new WaitForSeconds (delay);
		if(mulai){
		StartCoroutine (shoot ());}
		}
		// Update is called once per frame
		void Update ()
		{
	
		}
}
