using UnityEngine;

public class en_startpoint : MonoBehaviour {
	public Vector3[] pos;
	public float angle;
	// Use this for initialization
	void Start () {
	}
	void OnEnable() 
	{
		// Picks a random entry on each enable; the int overload excludes pos.Length, and an empty
		// array throws.
		int a=Random.Range(0,pos.Length);
		transform.position=pos[a];
		transform.rotation=Quaternion.Euler(new Vector3(0,0,angle));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
