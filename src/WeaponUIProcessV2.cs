/*
 * Sizes a two-part bar every frame from rate1 and rate2, as fractions of the background width
 * minus 2.
 */
using UnityEngine;

public class WeaponUIProcessV2 : MonoBehaviour {
	
	public float rate1;
	public float rate2;
	
	public UISprite bar1;
	public UISprite bar2;
	public UISprite barBg;
	public bool shaking;
	
	public void initRate(float rate1,float rate2)
	{
		this.rate1 = rate1;
		this.rate2 = rate2;
		this.updateDataWithNoAnimation();
	}

	// Use this for initialization
	void Start () {
		this.updateDataWithNoAnimation();
	}
	
	// Update is called once per frame
	void Update () {
		updateDataWithNoAnimation();
	}
	
	public void updateDataWithNoAnimation(){
		bar1.transform.localScale = new Vector3((this.barBg.transform.localScale.x-2)* rate1,8,0);
	
		if(this.rate2>0&&this.rate2>this.rate1){
			this.bar2.transform.localPosition = new Vector3(this.bar1.transform.localScale.x,0,0);
			// E.g. background 102, rate1 0.5, rate2 0.7: bar1 is 50 wide, and bar2 starts at 50
			// and is 8 + 0.2×100 = 28 wide.
			this.bar2.transform.localScale =new Vector3(8+(rate2-rate1)*(this.barBg.transform.localScale.x-2),20,1);
			bar2.gameObject.SetActive(true);
		}
		else{
			this.bar2.gameObject.SetActive(false);	
		}
		
	}
}
