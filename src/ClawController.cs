/*
 * Shows a claw sprite that fades out at speed alpha per second; ShowClaw is ignored until the
 * previous claw has fully faded.
 */
using UnityEngine;

public class ClawController : MonoBehaviour {
	public UISprite sprite ;
	public float speed ;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		if(sprite.alpha > 0 ){
			sprite.alpha -= Time.deltaTime * speed ;
			sprite.enabled = true;
		}else{
			sprite.enabled = false;
		}

	}

	public void ShowClaw(bool isLeft){
		if(sprite.alpha <= 0){
			sprite.alpha = 1.167f ; 
			Vector3 scale = sprite.transform.localScale;
			scale.x = Mathf.Abs(scale.x);
			// A negative X scale mirrors the sprite for the right side.
			if(isLeft == false){
				scale.x = -scale.x;
			}
			sprite.transform.localScale = scale;
		}
	}
}
