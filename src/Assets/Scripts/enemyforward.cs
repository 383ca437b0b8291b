/*
 * Scrolls an object left each frame and reacts to trigger zones. Its first entry into enemyaktif
 * sends jalan and switches to speedafter, or stops it. enemydestroy destroys it, and background
 * pieces jump back to the bgrnstart x on bgrndestroy.
 */
using UnityEngine;

[System.Serializable]
public class enemyforward : MonoBehaviour {
	public float speed=3;
	public bool autodel=true;
	public float speedafter;
	public bool stopafter=false;
	public bool bgr=false;
	private bool isenter=false;
	
	private bool stop=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D (Collider2D other)
	{
	// isenter limits activation to the first entry.
	if(other.CompareTag("enemyaktif") && !isenter && !bgr){

		SendMessage("jalan");
				isenter=true;
				if(stopafter){ stop=true;}
				speed=speedafter;
	}
		if(other.CompareTag("enemydestroy") && autodel && !bgr){
			Destroy(gameObject);
		}
		if(bgr && other.CompareTag("bgrndestroy")){
			GameObject start=GameObject.FindGameObjectWithTag("bgrnstart");
			Vector3 pos=transform.position;
			pos.x=start.transform.position.x;
			transform.position=pos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!stop){
		Vector3 pos=transform.position;
		pos.x-=speed*Time.deltaTime;
		transform.position=pos;
	}
	}
}
