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
		GameObject rola =Instantiate(prefab,pos,Quaternion.identity) as GameObject;
		grup.Add(rola);}
	}
	public void del(){
		GameObject rola=grup[grup.Count-1] as GameObject;
		Destroy(rola);
		grup.RemoveAt(grup.Count-1);
	}
	public void ad(){
		Vector3 pos=transform.position;
		pos.x+=(prefab.renderer.bounds.size.x+0.12f)*grup.Count;
		GameObject rola =Instantiate(prefab,pos,Quaternion.identity) as GameObject;
		grup.Add(rola);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
