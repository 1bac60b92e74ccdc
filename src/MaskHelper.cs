/*
 * Each frame, places this object on an anchor sprite, found through anchorPath when that is set.
 * It copies the anchor's world position and local scale, shifts the result by the sprite's pivot
 * offset and keeps local z at 0.
 */
using UnityEngine;

public class MaskHelper : MonoBehaviour {

	public string anchorPath;
	public GameObject anchor;
	UISprite sprite;
	// Use this for initialization
	void Start ()
	{
		if(anchorPath != null && anchorPath.Length > 0)
		{
			anchor = GameObject.Find(anchorPath);
		}
		if(anchor != null)
		{
			sprite = anchor.GetComponent<UISprite>();
		}
		// Calling Update here puts the object in place before the first frame.
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		if(anchor != null)
		{
			// The offset is zero when pivotOffset is (-0.5, 0.5). Otherwise it is scaled by the
			// copied scale: an x difference of 0.5 at scale 200 moves the object 100 units.
			Vector2 offset = (sprite.pivotOffset - new Vector2(-0.5f, 0.5f));
			transform.position = anchor.transform.position;
			transform.localScale = anchor.transform.localScale;
			Vector3 p = transform.localPosition + new Vector3(offset.x * transform.localScale.x, offset.y * transform.localScale.y, 0);
            p.z = 0;
			transform.localPosition = p;	
		}
	}
}
