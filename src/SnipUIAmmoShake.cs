/*
 * While snipUIManager.showLuckAmmo is set, pulses the widget toward red: the rate falls from 1 at
 * 2 per second to below 0.1, climbs back, then rests at 1.
 */
using UnityEngine;

public class SnipUIAmmoShake : MonoBehaviour
{
	public UIWidget widget;
	public SnipUIManager snipUIManager;
	float rate;
	float speed;
	
	// Use this for initialization
	void Start ()
	{
		speed = 0;
		rate= 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(rate >= 1 && snipUIManager.showLuckAmmo && speed==0)
		{
			speed = -2;
		}else
		if(rate < 0.1f)
		{
			speed  = 2;
		}else
		if(rate >= 1)
		{
			rate = 1;
			speed = 0;
		}

		rate += speed*Time.deltaTime;
		widget.color = new Color(1,rate,rate,widget.color.a);
	}
}
