/*
 * Swaps the background to the sprite named by name while pressed and restores the original sprite
 * on release.
 */
using UnityEngine;

public class UIButtonPressState : MonoBehaviour {
    public UISprite background;
    public string name;
    public string originalName;
    public void OnPress(bool isPressed) {
        
        if (background != null && name != null) {
            if (isPressed) {
                // The original is captured only when originalName is empty, so a preset value or
                // the first capture is reused on every later press.
                if (originalName == null || originalName.Length <= 0) {
                    originalName = background.spriteName;
                }
                background.spriteName = name;
            } else {
                background.spriteName = originalName;
            }
        }
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
