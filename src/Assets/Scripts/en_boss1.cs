using UnityEngine;
using System.Collections;

/// <summary>
/// Boss driver: jalan moves it left for delayawal seconds, then cycles through guns, firing each
/// for its matching delays entry before wrapping to the first. mati freezes movement and stops the
/// cycle.
/// </summary>
public class en_boss1 : MonoBehaviour {
	public float delayawal;
	public float speed;
	public en_shoot2[] guns;
	public float[] delays;
	private int langkah=0;
	private bool maju=false;
	private bool isded=false;
	// Use this for initialization
	void Start () {
	
	}
	void jalan(){
		StartCoroutine (tahap1());
	}
	void mati(){
		isded=true;
		StopAllCoroutines();
	}
	IEnumerator tahap1(){
		maju=true;
		yield return new WaitForSeconds(delayawal);
		maju=false;
		StartCoroutine(tahap2());
	}
	IEnumerator tahap2(){
		en_shoot2 gun=guns[langkah];
		gun.tembak();
		yield return new WaitForSeconds(delays[langkah]);
		gun.stoptembak();
		// delays must be at least as long as guns, since both share the langkah index.
		if(langkah+1>=guns.Length){
			langkah=0;
		}else{
			langkah++;
		}
		StartCoroutine(tahap2());
		
	}
	// Update is called once per frame
	void Update () {
	if(maju && !isded){
		Vector3 pos=transform.position;
		pos.x-=speed*Time.deltaTime;
		transform.position=pos;}
	}
}
