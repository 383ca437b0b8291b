/*
 * Cycles a list of en_shoot3 shooters: each attacks for its delays entry, is stopped, and the next
 * one starts, wrapping after the last delays index.
 */
using UnityEngine;
using System.Collections;

public class en_shootmgr : MonoBehaviour {
	public en_shoot3[] shooter;
	public float[] delays;
	private int cur=0;
	// Use this for initialization
	void Start () {
	
	}
	void atak(){
		StartCoroutine (shootcycle());
	}
	IEnumerator shootcycle(){
		shooter[cur].attack();
		yield return new WaitForSeconds(delays[cur]);
		shooter[cur].stoop();
		if(cur>=delays.Length-1){cur=0;}else{cur++;}
		StartCoroutine (shootcycle());
		
	}
	void del(){
		this.Recycle<en_shootmgr>();
	}
	// Update is called once per frame
	void Update () {
	
		}
}
