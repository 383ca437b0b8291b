using UnityEngine;

public class PosScreen : MonoBehaviour {
	public Vector2 pos;
	// Use this for initialization
	void Start () {
		// pos is a fraction of the screen: (0.5, 0.5) on 800x600 gives (400, 300).
		Vector3 screenpos=new Vector3(pos.x*Screen.width,pos.y*Screen.height,0);
		transform.position=screenpos;
		Debug.Log(screenpos);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
