using UnityEngine;

public class en_updown : MonoBehaviour {

	private bool mulai=false;
	public float yspeed;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Vertical drift starts only once jalan is received.
	/// </summary>
	void jalan(){
		mulai=true;
	}
	// Update is called once per frame
	void Update () {
		if(mulai){
		Vector3 pos=transform.position;
		pos.y+=yspeed*Time.deltaTime;
		transform.position=pos;}
	}
}
