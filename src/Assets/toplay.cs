using UnityEngine;

public class toplay : MonoBehaviour {

	public string scenename;
	public float detik;

	void Start () {
	
	}

	void OnMouseDown()
	{
		// This undoes a pause left over from the previous scene.
		Time.timeScale = 1;
		// This sets the round length read by timeout.Start in the loaded scene.
		timeout.detik = detik;
		Application.LoadLevel (scenename);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
