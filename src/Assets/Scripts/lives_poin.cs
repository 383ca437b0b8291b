/*
 * Shows one icon per life in a row from this object's position, spaced by icon width plus 0.12;
 * del removes the last icon and ad appends one after the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class lives_poin : MonoBehaviour {
	public GameObject prefab;
	public ship_hp hp;
	private List<GameObject> grup =new List<GameObject>();
	// Use this for initialization
	void Start () {
		for(int i=0;i<hp.jml;i++){
		Vector3 pos=transform.position;
		pos.x+=(prefab.renderer.bounds.size.x+0.12f)*i;
		GameObject icon =Instantiate(prefab,pos,Quaternion.identity) as GameObject;
		grup.Add(icon);}
	}
	public void del(){
		// Needs at least one icon in the list.
		Destroy(grup[grup.Count-1]);
		grup.RemoveAt(grup.Count-1);
	}
	public void ad(){
		Vector3 pos=transform.position;
		pos.x+=(prefab.renderer.bounds.size.x+0.12f)*grup.Count;
		GameObject icon =Instantiate(prefab,pos,Quaternion.identity) as GameObject;
		grup.Add(icon);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
