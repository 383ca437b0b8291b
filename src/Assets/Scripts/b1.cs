/*
 * Moves a pooled projectile along its local right axis and returns it to its pool after lifetime
 * seconds or on touching terrain.
 */
using UnityEngine;
using System.Collections;

public class b1 : MonoBehaviour {
	public float speed;
	public float lifetime;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		StartCoroutine (die (lifetime));
	}
	void OnDisable()
	{
		// Stopping the timer means a recycled projectile starts a fresh lifetime when reused.
		StopAllCoroutines ();
	}
	IEnumerator die(float w)
	{
		yield return new WaitForSeconds (w);
		this.Recycle<b1>();
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("terrain")){
			this.Recycle<b1>();
		}
	}
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.right * speed * Time.deltaTime); 
	}
}
