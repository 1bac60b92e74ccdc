/*
 * Forwards drag and press events this object receives to the assigned slider, and does nothing
 * when none is set.
 */
using UnityEngine;

public class Tutorials_25_MaskHelper : MonoBehaviour {
	public UISlider slider;
	void OnDrag (Vector2 delta){
		if (slider != null)
		{
					slider.OnDrag(delta);
				}
	}
	void OnPress (bool pressed){
		if (slider != null)
		{
					slider.OnPress(pressed);
				}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
