/*
 * Moves a pooled bullet along its local right axis; homing bullets turn toward the Player for
 * their first second after each enable, then fly straight.
 */
using UnityEngine;

public class bulletmoving : MonoBehaviour {
	public float speed;
	public int dmg=1;
	public bool homing=false;
	private float tm=0;
	
	void  Start ()
	{
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("destroypeluru")){
			this.Recycle<bulletmoving>();
		}
   	}

	void OnEnable()
	{
		// Resets the homing window each time the pool reuses the bullet.
		tm=1;
	}
	void  Update ()
	{	
		if(homing && tm>0){
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		Vector3 cur=transform.position;
		Vector3 dir=(player.transform.position - cur);
		dir.Normalize ();
		float ang=Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		Quaternion rotat=Quaternion.Euler(new Vector3 (0,0,ang));
		transform.rotation=Quaternion.Slerp(transform.rotation,rotat,0.037f);
		tm-=Time.deltaTime;
		}
		transform.Translate (Vector3.right*speed*Time.deltaTime); 
	}
}
