/*
 * Shows one wheel slot: setSlotContent sets the sprite to the prize name and shows the count,
 * plain for the exact names gold and cash and with a * prefix otherwise, and hides the label when
 * the count is 0 or less.
 */
using UnityEngine;

public class SpinnerSlot : MonoBehaviour
{
	public UISprite sprite;
	public UILabel label;
	
	public string debugName;
	public void setSlotContent(int count, string spriteName){
		debugName = spriteName;
		sprite.spriteName = spriteName;
		if (count > 0) {
			label.gameObject.SetActive(true);
			if(spriteName=="gold" || spriteName=="cash" )
				label.text = count.ToString ();
			else
				label.text = "*"+count.ToString ();
		} else {
			label.gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
