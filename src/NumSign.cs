using UnityEngine;

public class NumSign : MonoBehaviour {
	
	
	public Material material;
	
	public int testNum;
	public bool ifa=false;
	
	public void setNum(int digit){
		// Passes the digit to the shader through the _Num property.
		material.SetFloat("_Num",digit);
	}
	
	// Each digit takes its own material before any setNum.
	void Awake () {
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
