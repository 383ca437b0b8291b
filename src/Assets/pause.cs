using UnityEngine;

public class pause : MonoBehaviour {


	bool ispause;
	public GameObject tex;
	// Use this for initialization
	void Start () {
		tex.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape toggles the pause. With timeScale 0, deltaTime movement and WaitForSeconds stop,
		// but Update still runs, so Escape can resume.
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
