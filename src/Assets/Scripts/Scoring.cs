/*
 * Keeps score and combo in static fields: add raises the score with a combo bonus, and Update
 * drops combo by one after each 1.5 s without a hit. The text shows the live score, or a stored
 * high score when getscore selects a non-zero one.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {
	public static bool canpower=true;
	public static int score=0;
	public bool ulang=false;
	public int getscore=0;
	private int statscore=0;
	public static int combo=0;
	public static float timer=0;
	public GameObject starr;
	private static float powertimer=0;
	public static Scoring instance;
	// Use this for initialization
	void Start () {
		instance=this;
		if(ulang){reset();}
		if(getscore==1){statscore=PlayerPrefs.GetInt("hiscore1");}
		if(getscore==2){statscore=PlayerPrefs.GetInt("hiscore2");}
		if(getscore==3){statscore=PlayerPrefs.GetInt("hiscore3");}
	}
	void reset(){
		score=0;
	}
	public static void add(int i){
		// The bonus is 20% of i per combo level: i 10 at combo 3 adds 10+6=16.
		score+=(int)(i+((i*0.2)*combo));
		if(combo<10){ 
			combo++;
		}
		timer=1.5f;
		if(combo==10 && canpower){
			instance.SendMessage("power");
			canpower=false;
		}
	}
	public void power(){
		Instantiate (starr);
		powertimer = 7.0f;
	}
	// Update is called once per frame
	void Update () {
		if(timer>0){
			timer-=Time.deltaTime;
		}else if(combo>0){
			combo-=1;
			timer=1.5f;
			}
		if(powertimer>0){
			powertimer-=Time.deltaTime;
		}else if(!canpower){
			canpower=true;
		}
	     if(statscore==0){
			GetComponent<TextMesh>().text=score.ToString("000000000");
		}else{
			GetComponent<TextMesh>().text=statscore.ToString("000000000");
		}
	}
}
