/*
 * Sends functionName to target when this object is held pressed for more than 2 seconds of real
 * time, once per press.
 */
using UnityEngine;

public class UIButtonLongPressMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;

    /// <summary>
    /// -1 means not pressed, and Update acts only on positive times.
    /// </summary>
    private float pressTime = -1f;
    private void OnPress(bool isPressed) {
        if (enabled) {
            if (isPressed) {
                pressTime = Time.realtimeSinceStartup;
            } else {
                pressTime = -1f;
            }
        }
    }
    // Use this for initialization
    void Start () {
        pressTime = -1;
	}
	// Update is called once per frame
	void Update () {
        // Real time is unaffected by Time.timeScale; resetting to -1 first keeps the message from
        // repeating while the press continues.
        if (pressTime > 0 && Time.realtimeSinceStartup - pressTime > 2f) {
            pressTime = -1;
            if (target != null && functionName != null) {
                target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            }
            // After the long press fires, a UIButtonMessage on this object is marked with
            // ignoreNextClick.
            UIButtonMessage msg = GetComponent<UIButtonMessage>();
            if (msg != null) {
                msg.ignoreNextClick = true;
            }
        }
	}
}
