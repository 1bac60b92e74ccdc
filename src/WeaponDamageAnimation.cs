/*
 * Cross-fades a UILabel number from its current value to a target. aimTo parses the label's text
 * and records the start time. For the first half of duration, Update shows the old number while
 * alpha falls from 1 to 0. For the second half, it shows the target while alpha rises back to 1,
 * and afterwards it holds the target at full alpha. For example, with duration 1, alpha is 0.5
 * showing the old value at 0.25s and 0.5 showing the new value at 0.75s.
 */
using UnityEngine;

public class WeaponDamageAnimation : MonoBehaviour
{
	float duration;
	bool isAniming;
	UILabel label;
	int originalNum;
	float startTime;
	int targetNum;
	
	public void aimTo (int targetNum, float duration)
	{
		// The label is fetched in Start, and its text must parse as an integer, or int.Parse
		// throws.
		originalNum = int.Parse (label.text);
		this.targetNum = targetNum;
		this.duration = duration;
		startTime = Time.time;
	}
	
	public void setTargetNum (int targetNum)
	{
		// Changes the target without restarting the fade. Once the animation is over, the next
		// Update shows the new value at full alpha.
		this.targetNum = targetNum;
	}
	
	// Use this for initialization
	void Start ()
	{
		label = GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.time - startTime < duration) {
			int shownNum = 0;
			float alpha = 0;
			if ((Time.time - startTime) < duration / 2) {	
				shownNum = originalNum;
			} else {
				shownNum = targetNum;
			}
			alpha = Mathf.Abs ((Time.time - startTime) / duration * 2 - 1);
			Color color = label.color;
			color.a = alpha;
			label.color = color;
			label.text = shownNum.ToString ();
		} else {
			label.text = targetNum.ToString ();
			Color color = label.color;
			color.a = 1;
			label.color = color;
		}
	}
}
