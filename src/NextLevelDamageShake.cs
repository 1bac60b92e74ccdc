using UnityEngine;

public class NextLevelDamageShake : MonoBehaviour {
	
	private UILabel label;

	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha is a triangle wave with a 2-second period, e.g. at time 3.5, l = 1.5, then 0.5.
		float l = Time.time - (int)(Time.time / 2)*2;
		if(l> 1)
		{
			l = 2 - l;
		}
		Color color = label.color;
		color.a = l;
		label.color = color;
		
	}
}
