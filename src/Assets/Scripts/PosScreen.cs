using UnityEngine;

public class PosScreen : MonoBehaviour {
	public Vector2 pos;
	// Use this for initialization
	void Start () {
		Vector3 omt=new Vector3(pos.x*Screen.width,pos.y*Screen.height,0);
		transform.position=omt;
		Debug.Log(omt);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
