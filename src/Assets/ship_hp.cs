/*
 * Tracks the ship's lives, hit effects and pause toggle. A hit from an enemy or enemy bullet costs
 * a life, plays an explosion burst and grants delay seconds of half-transparent invincibility. The
 * last life shows the game-over text, stops the timer and saves the high score.
 */
using UnityEngine;
using System.Collections;

public class ship_hp : MonoBehaviour {

	public float delay;
	public int jml = 3;
	public lives_poin hp;
	public GameObject gameovertex;
	public SpriteRenderer mysprite;
	private bool inv;
	private bool ded;
	public GameObject tex;
	bool ispause;
	public timeout timer;
	public AudioClip boom;
	public destroyafter explo;
	private bool onexplod;

	// Use this for initialization
	void Start () {
		tex.SetActive (false);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (!ded && !inv) {
			if (other.CompareTag ("enemy") || other.CompareTag("enpeluru")) {
				jml--;
				hp.del ();
				audio.PlayOneShot(boom);
				StartCoroutine(exploding());
				onexplod=true;
				if (jml <= 0) {
					ded=true;
					// Calls mati on each component of this GameObject that defines one.
					SendMessage("mati");
					Instantiate (gameovertex);
					timer.stop ();
					timer.savehiscore ();
				}
				inv = true;
				StartCoroutine (endinv ());
				Color c = mysprite.color;
				c.a=0.5f;
				mysprite.color = c;
			}
		}
	}

	/// <summary>
	/// Spawns one pooled explosion at a random point inside the sprite's bounds, then repeats every
	/// 0.05 s while onexplod stays true; exploding clears it after 0.5 s, ending the chain after
	/// about ten bursts.
	/// </summary>
	IEnumerator boomz()
	{
		Vector3 cur = transform.position;
		Vector3 p = new Vector3 ();
		float half = mysprite.bounds.extents.x;
		float halfy = mysprite.bounds.extents.y;
		p.x = Random.Range (cur.x - half, cur.x + half);
		p.y = Random.Range (cur.y - halfy, cur.y + halfy);
		ObjectPoolExtensions.Spawn<destroyafter> (explo, p);
		yield return new WaitForSeconds (0.05f);
		if (onexplod) {
			StartCoroutine (boomz ());
		}
	}

	IEnumerator exploding()
	{
		StartCoroutine (boomz ());
		yield return new WaitForSeconds (0.5f); 
		StopCoroutine ("boomz");
		onexplod = false;
		if (ded) {
			mysprite.enabled=false;
		}
	}

	public void makeinv(bool b)
	{
		inv = b;
	}

	IEnumerator endinv()
	{
		yield return new WaitForSeconds(delay);
		inv = false;
		Color c = mysprite.color;
		c.a=1;
		mysprite.color = c;
	}

	// Update is called once per frame
	void Update () {
		if (!ded) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (ispause) {
					ispause = false;
					Time.timeScale = 1;
					tex.SetActive (false);
				} else {
					ispause = true;
					Time.timeScale = 0;
					tex.SetActive (true);
				}
			}
		}
	}
}
