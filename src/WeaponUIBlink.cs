using UnityEngine;

public class WeaponUIBlink : MonoBehaviour {
	public Material[] mats;
	public bool debug;
	public float rate = 1;
	public void blink(){
		this.animation.Play();
	}
	// Use this for initialization
	void Start () {
	    rate=1;
	}
	
	// Update is called once per frame
	void Update () {
		if(debug){
			blink();
			debug=false;
		}
		if(mats!=null){
			foreach(Material mat in mats){
				mat.SetFloat("_Rate",rate);
			}
		}
	}
	
}
