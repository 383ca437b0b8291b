/*
 * Moves through a list of velocity steps: speeds[langkah] applies for delays[langkah] seconds,
 * then the next step begins. After the last step it loops or destroys the object.
 */
using UnityEngine;
using System.Collections;

public class en_moving : MonoBehaviour {
	public bool loop=false;
	public Vector2[] speeds;
	public float[] delays;
	private int langkah=0;

	private bool maju=false;
	private bool isded=false;
	// Use this for initialization
	void Start () {
	
	}
	void jalan(){
		StartCoroutine (tahap1());
		maju=true;
		}
	void mati(){
		isded=true;
		StopAllCoroutines();
	}
	IEnumerator tahap1(){
		
		yield return new WaitForSeconds(delays[langkah]);
		if(langkah+1>=delays.Length){
			if(loop){
				// -1 becomes 0 after the increment below, restarting at the first step.
				langkah=-1;
			}else{
			Destroy(gameObject); yield break;}
		}
			langkah++;
		if(!isded){
		StartCoroutine(tahap1());}
	}
	// Update is called once per frame
	void Update () {
	if(maju && !isded){
		Vector3 pos=transform.position;
		pos.x+=speeds[langkah].x*Time.deltaTime;
		pos.y+=speeds[langkah].y*Time.deltaTime;
		transform.position=pos;}
	}
}
