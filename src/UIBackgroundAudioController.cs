using UnityEngine;

public class UIBackgroundAudioController : MonoBehaviour {
    public GameObject backgroundAudio;
	// Use this for initialization
	void Start () {
        // A copy is made only when no object with this exact name exists, so coming back to the
        // scene adds no second player.
        if (GameObject.Find("UIBackgroundAudio") == null) {
            GameObject audioPlayer = Instantiate(backgroundAudio) as GameObject;
            // UIButtonSoundGobal finds the player by this name.
            audioPlayer.name = "UIBackgroundAudio";
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
