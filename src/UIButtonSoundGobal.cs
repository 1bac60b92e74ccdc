/*
 * On click, while sound is enabled, sends messageName to the object named "UIBackgroundAudio", or
 * to "SnipUIManager" when that is not found.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/BRAVANIA UIButtonSoundGobal")]
public class UIButtonSoundGobal : MonoBehaviour
{
    public string messageName;  // Name of the messege to send
    private void OnClick() {
        if (GameSetting.GetInstance().playerConfiguration.isSoundOn) {
            GameObject soundPlayer;
            soundPlayer = GameObject.Find("UIBackgroundAudio");
            if (soundPlayer != null) {
                soundPlayer.SendMessage(messageName);
                // Returning here keeps the message from going to both objects when both exist.
                return;
            }
            soundPlayer = GameObject.Find("SnipUIManager");
            if (soundPlayer != null) {
                soundPlayer.SendMessage(messageName);
            }

        }
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
