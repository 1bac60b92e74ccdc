/*
 * Blood-splash overlay that fades out: ShowBlood restarts a faded sprite at a random size,
 * rotation and screen position, and Update lowers its alpha by speed per second and disables the
 * sprite once alpha reaches 0.
 */
using UnityEngine;

public class SplashBlood : MonoBehaviour
{
	public float speed;
	public bool debug;
	UISprite sprite;

	public bool isShowing(){
		return sprite.alpha > 0;
	}
	public void ShowBlood(){
		// A splash still visible is left untouched, which is why isShowing lets the controller
		// pick only faded ones.
		if (sprite.alpha <= 0) {
			sprite.alpha = 1.0f + 0.167f;
			float size = Random.Range(101f,220f);
			transform.localScale = new Vector3(size,size,1);
			transform.localRotation = Quaternion.Euler(0,0,Random.Range(0f,360f));
			float w = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>().GetFixedWidth();
			float h = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>().manualHeight;
			// The position is drawn across the UIRoot's fixed width and manual height, centred on
			// the origin; a width of 960 gives x within ±480.
			transform.localPosition = new Vector3(Random.Range(-w/2,w/2), Random.Range(-h/2,h/2), 0);
		}
	}

	// Use this for initialization
	void Start ()
	{
		sprite = GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (sprite.alpha > 0) {
			sprite.alpha -= Time.deltaTime * speed;
			sprite.enabled = true;
		} else {
			sprite.enabled = false;
		}
		// Setting debug triggers one splash and then clears itself.
		if (debug) {
			ShowBlood ();
			debug = false;
		}
	}

}
