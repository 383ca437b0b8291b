/*
 * Toggles background music on click, pausing or resuming the shared music source and swapping the
 * sprite to match, with the mute state kept in a static flag.
 */
using UnityEngine;

public class bgm : MonoBehaviour {
	public static bool mute=false;
	private AudioSource lagu;
	public Sprite spr;
	public Sprite spr2;
	// Use this for initialization
	void Start () {
		lagu=bgmsingleton.Instance.bgm;
		// Start picks the icon from whether the music is playing, not from the mute flag.
		if(lagu.isPlaying){
			GetComponent<SpriteRenderer>().sprite=spr;
		}else{
			GetComponent<SpriteRenderer>().sprite=spr2;
		}
	}
	void OnMouseDown(){
		mute=!mute;
		if(mute){
			lagu.Pause();
			GetComponent<SpriteRenderer>().sprite=spr2;
		}else{
			lagu.Play();
			GetComponent<SpriteRenderer>().sprite=spr;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
