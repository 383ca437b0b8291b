using UnityEngine;

public class exitgame : MonoBehaviour {
	public bool backto=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape returns to the menu scene or quits, depending on backto.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(backto){
				Application.LoadLevel("menu");
			}else{
				Application.Quit();
			}
		}
	}
}
