/*
 * Runs the round clock from the static detik set before the scene loads: timed modes count down
 * and end the round, while the endless mode counts up. Ending makes the ship invincible, stops it
 * and stores the score under the mode's key.
 */
using UnityEngine;
using System.Collections;

public class timeout : MonoBehaviour {

	static public float detik=0;
	public static int mode;
	TextMesh tex;
	public ship_hp ship;
	public movingplayer moveship;
	public GameObject timeuptex;
	bool selesai;
	public wavegenerator gene;
	bool jalan=true;

	// Use this for initialization
	void Start () {
		tex = GetComponent<TextMesh> ();
		if (detik > 0) {
			StartCoroutine(timeup());
		}
		// Exact values pick the mode: 120 gives 1, 300 gives 2, 0 gives 3; because mode is static,
		// any other value keeps the previous one.
		if (detik == 120) {
			mode=1;
		}
		if (detik == 300) {
			mode=2;
		}
		if (detik == 0) {
			mode=3;
		}
	}

	IEnumerator timeup()
	{
		yield return new WaitForSeconds (detik);
		ship.makeinv (true);
		moveship.mati ();
		savehiscore ();
	}

	public void stop()
	{
		StopAllCoroutines ();
		jalan = false;
	}

	public void savehiscore()
	{
		if(mode==1 && Scoring.score>PlayerPrefs.GetInt("hiscore1")){
			PlayerPrefs.SetInt("hiscore1",Scoring.score);
		}
		if(mode==2 && Scoring.score>PlayerPrefs.GetInt("hiscore2")){
			PlayerPrefs.SetInt("hiscore2",Scoring.score);
		}
		if(mode==3 && Scoring.score>PlayerPrefs.GetInt("hiscore3")){
			PlayerPrefs.SetInt("hiscore3",Scoring.score);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (jalan) {
			if (detik > 0 && mode != 3) {
				detik -= Time.deltaTime;
			} else if (mode == 3) {
				detik += Time.deltaTime;
			} else if (detik <= 0 && mode!=3) {
				detik = 0;
				stop ();
				ship.makeinv (true);
				moveship.mati ();
				savehiscore ();
				Instantiate (timeuptex);
				gene.stoop ();
			}		
		}
		tex.text = detik.ToString ("00000.000");
	}
}
