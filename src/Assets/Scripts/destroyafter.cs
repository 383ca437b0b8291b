/*
 * A pooled effect that recycles itself delay seconds after enable; when explod is set it restarts
 * at half scale, plays its clip and grows every frame.
 */
using UnityEngine;
using System.Collections;

public class destroyafter : MonoBehaviour {
	public float delay;
	public AudioClip zuu;
	public bool explod=true;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		if(explod){
			transform.localScale=new Vector3(0.5f,0.5f,1);
			audio.PlayOneShot(zuu);
		}
		StartCoroutine (del());
	}
	IEnumerator del(){
		yield return new WaitForSeconds (delay);
		this.Recycle<destroyafter>();
	}
	// Update is called once per frame
	void Update ()
	{
		if(explod){
			// Growth is scaled by timeScale, so it halts while time is paused.
			transform.localScale+=new Vector3(0.05f*Time.timeScale,0.05f*Time.timeScale,0);
		}
		
	}
}
