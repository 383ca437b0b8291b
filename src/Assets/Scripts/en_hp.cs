/*
 * Tracks enemy health against bullets tagged peluru: each hit subtracts the bullet's dmg and
 * recycles the bullet. A normal enemy dies at once with an explosion and its score. A boss scores,
 * kills its tweens and scatters explosions across its bounds every 0.11 s for expdelay seconds
 * before being destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class en_hp : MonoBehaviour {
	public int hp=1;
	public int score=10;
	public destroyafter explo;
	public bool isboss;
	public string gonex;
	public float expdelay;
	private bool onexplod=false;
	// Use this for initialization
	void Start () {
	explo.CreatePool();
	}
	void OnTriggerEnter2D(Collider2D other){
		// onexplod blocks further hits while a boss is exploding.
		if(other.CompareTag("peluru") && !onexplod){
			int pelurudmg=other.GetComponent<bulletmoving>().dmg;
			other.Recycle();
			hp-=pelurudmg;
			if(hp<=0){
				if(isboss){
				onexplod=true;
				List<Tweener> tweens=HOTween.GetTweenersByTarget(transform,true);
				foreach(Tweener twn in tweens){twn.Kill ();}
				StartCoroutine(exploding());
				}else{
					explo.Spawn(transform.position);
					Scoring.add(score);
					Destroy(gameObject);
				}
			}
		}
	}
	IEnumerator boom(){
		Vector3 cur=transform.position;
		Vector3 p=new Vector3();
		float half=renderer.bounds.extents.x;
		float halfy=renderer.bounds.extents.y;
		// Picks a random point inside the renderer's bounds, so the blasts cover the sprite.
		p.x=Random.Range(cur.x-half,cur.x+half);
		p.y=Random.Range(cur.y-halfy,cur.y+halfy);
		explo.Spawn (p);
		yield return new WaitForSeconds(0.11f);
		if(onexplod){ StartCoroutine(boom()); }
	}
	IEnumerator exploding(){
		Scoring.add(score);
		StartCoroutine(boom());
		yield return new WaitForSeconds(expdelay);
		onexplod=false;
		StopAllCoroutines();
		Destroy(gameObject);
	}
	IEnumerator goo(){
		yield return new WaitForSeconds(1.8f);
		Application.LoadLevel(gonex);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
