using UnityEngine;

public class paralaxbgrn : MonoBehaviour {

	public Transform posawal;
	public Vector3 posakhir;
	public float speed;
	private Vector3 balik;
	// Use this for initialization
	void Start () {
		balik = posawal.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The scroll is per frame and scaled by timeScale, so it freezes while paused.
		transform.Translate (new Vector3 (0, speed * Time.timeScale, 0));
		// Past posakhir the object jumps back to where posawal was at Start.
		if (transform.position.y < posakhir.y) {
			transform.position = balik;
		}
	}
}
