using UnityEngine;

public class energyscript : MonoBehaviour {
	public playershoot ship;
	private float myscale;
	// Use this for initialization
	void Start () {
		Vector3 scale=transform.localScale;
		myscale=scale.x;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 scale=transform.localScale;
		// Width follows cekenergi: a return of 0.5 gives half the starting width.
		scale.x=myscale*ship.cekenergi();
		transform.localScale=scale;
	}
}
