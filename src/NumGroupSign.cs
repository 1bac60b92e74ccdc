/*
 * Shows an integer on one of three digit groups, with one, two or three NumSign digits. Only the
 * group that matches the number's size is active.
 */
using UnityEngine;

public class NumGroupSign : MonoBehaviour {
	
	public NumSign num11;
	public NumSign num21;
	public NumSign num22;
	public NumSign num31;
	public NumSign num32;
	public NumSign num33;
	
	public int debugNum;
	public bool ifa=false;
	
	public void setNum(int num){
		// Three-digit group: for example, 472 splits into 472/100 = 4, 472/10%10 = 7 and 472%10 =
		// 2.
		if(num>=100){
			num11.gameObject.SetActive(false);
			num21.gameObject.SetActive(false);
			num22.gameObject.SetActive(false);
			
			num31.gameObject.SetActive(true);
			num32.gameObject.SetActive(true);
			num33.gameObject.SetActive(true);
			
			num31.setNum(num/100);
			num32.setNum(num/10%10);
			num33.setNum(num%10);
		}else if(num>=10){
			num11.gameObject.SetActive(false);
			num21.gameObject.SetActive(true);
			num22.gameObject.SetActive(true);
			
			num31.gameObject.SetActive(false);
			num32.gameObject.SetActive(false);
			num33.gameObject.SetActive(false);
			
			num21.setNum(num/10);
			num22.setNum(num%10);
		}else{
			num11.gameObject.SetActive(true);
			num21.gameObject.SetActive(false);
			num22.gameObject.SetActive(false);
			num31.gameObject.SetActive(false);
			num32.gameObject.SetActive(false);
			num33.gameObject.SetActive(false);
			num11.setNum(num);
		}
	}
	

	// Use this for initialization
	void Start () {
		// The sign starts out showing 100.
		setNum(100);
	}
	
	// Update is called once per frame
	void Update () {
		// Setting ifa shows debugNum once, and then the flag resets.
		if(ifa){
			setNum(debugNum);
			ifa=false;
		}
	}
}
