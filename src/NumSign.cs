using UnityEngine;

public class NumSign : MonoBehaviour {
	
	
	public Material material;
	
	public int testNum;
	public bool ifa=false;
	
	public void setNum(int num){
		// Passes the digit to the shader through the _Num property.
		material.SetFloat("_Num",(float)num);
	}
	
	// Use this for initialization
	void Start () {
		// Replaces the assigned material, so setNum before Start writes to the inspector one.
		material = renderer.material;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(ifa){
			setNum(testNum);
			ifa=false;
		}
	}
}
