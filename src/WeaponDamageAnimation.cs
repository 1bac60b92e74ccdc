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
		originalNum = int.Parse (label.text);
		this.targetNum = targetNum;
		this.duration = duration;
		startTime = Time.time;
	}
	
	public void setTargetNum (int targetNum)
	{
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
			int name = 0;
			float alpha = 0;
			if ((Time.time - startTime) < duration / 2) {	
				name = originalNum;
			} else {
				name = targetNum;
			}
			alpha = Mathf.Abs ((Time.time - startTime) / duration * 2 - 1);
			Color bc = label.color;
			bc.a = alpha;
			label.color = bc;
			label.text = name.ToString ();
		} else {
			label.text = targetNum.ToString ();
			Color bc = label.color;
			bc.a = 1;
			label.color = bc;
		}
	}
}
