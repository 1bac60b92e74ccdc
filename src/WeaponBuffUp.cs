using UnityEngine;

public class WeaponBuffUp : MonoBehaviour
{
	public UILabel label;

	// Use this for initialization
	void Start ()
	{
		Update ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		float textWidth = label.relativeSize.x * label.transform.localScale.x;
		Vector3 position = transform.localPosition;
		position.x = label.transform.localPosition.x + textWidth + 5;
		transform.localPosition = position;
	}
}
