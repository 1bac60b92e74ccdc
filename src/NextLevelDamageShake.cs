using UnityEngine;

public class NextLevelDamageShake : MonoBehaviour {
	
	private UILabel label;

	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha is a triangle wave with a 2-second period, e.g. at time 3.5, alpha = 1.5, then 0.5.
		float alpha = Time.time - (int)(Time.time / 2)*2;
		if(alpha> 1)
		{
			alpha = 2 - alpha;
		}
		Color color = label.color;
		color.a = alpha;
		label.color = color;
		
	}
}
