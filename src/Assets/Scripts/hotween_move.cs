/*
 * Moves a pooled object along a HOTween path over waktu seconds and recycles it at the end. The
 * tween is kept, so re-enabling restarts it and disabling pauses it. When orienttopath is set, the
 * object faces the direction from a position sampled every 0.14 s.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Path;

[System.Serializable]
public class hotween_move : MonoBehaviour
{
		private Tweener twn;
		public HOPath mypath;
		public float waktu;
		public bool orienttopath=true;
		private Vector3 lastpos;
		// Use this for initialization
		void Start ()
		{
				// AutoKill(false) keeps the tweener for reuse by later enables.
				twn = HOTween.To (transform, waktu, new TweenParms ().Prop ("position", mypath.MakePlugVector3Path ())
				.Ease (EaseType.Linear).OnComplete (des).AutoKill (false));
		}
		void OnEnable ()
		{
		if (twn != null) {
						twn.Restart ();
				}
		StartCoroutine(tracklastpos());
		}
	void des(){
	this.Recycle<hotween_move>();}
		void OnDisable ()
		{
				if (twn != null) {
						twn.Pause ();
				}
		StopAllCoroutines();
		}

	IEnumerator tracklastpos(){
		lastpos=transform.position;
		yield return new WaitForSeconds(0.14f);
		StartCoroutine(tracklastpos());
	}
		// Update is called once per frame
		void Update ()
		{
		if(orienttopath){getang();}
		}
	void getang(){
		Vector3 cur=transform.position;
		Vector3 dir=(cur-lastpos);
		dir.Normalize ();
		float ang=Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		transform.rotation=Quaternion.Euler(new Vector3(0,0,ang));
	}
}
