/*
 * Once startAnimation is true, interpolates from startValue to endValue over duration seconds and
 * puts only the fractional part on the UISlider, so values above 1 wrap around the bar.
 */
using UnityEngine;

public class SlideBarValueAnimation : MonoBehaviour
{
	public bool startAnimation = false;
	public float startValue=0f;
	public float endValue =0f;
	
	private UISlider slider;
	private float startAnimationTime;
	public float duration = 0.5f;
	
	// Use this for initialization
	void Start () {
		slider = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
		if(startAnimation&&startAnimationTime<=0)
		{
			startAnimationTime = Time.time;
		}
		if(startAnimation&&startAnimationTime+duration+0.1f>Time.time&&duration>0)
		{
			// Lerp clamps its fraction to 0..1, so the extra 0.1 seconds keeps endValue in place.
			// For example, start 0 and end 2.5 give 1.25 at the halfway point, which shows as
			// 0.25.
			float  value = Mathf.Lerp(startValue,endValue,(Time.time-startAnimationTime)/duration);
			if(value!=1)
			{
				slider.sliderValue = value - (int)value;
			}else{
				slider.sliderValue =0;
			}
		}
	}
}
