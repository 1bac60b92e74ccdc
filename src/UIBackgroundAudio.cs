/*
 * Plays background music and button sounds on an object kept alive across scene loads. Each frame
 * Update starts or stops the AudioSource to match the player's music setting. The button methods
 * play one-shot clips only while sound is on. Loading the scene named "loading" fades the music
 * out and destroys the object.
 */
using UnityEngine;

public class UIBackgroundAudio : MonoBehaviour {
    public AudioClip btn1;
    public AudioClip btn2;
    public AudioClip back;
    public AudioSource audioSource;

    void OnLevelWasLoaded(){
        if (Application.loadedLevelName == "loading") {
            // iTween fades the volume to 0 over 0.5 s while keeping the pitch, and destruction is
            // scheduled for the same moment.
            iTween.AudioTo(this.gameObject, 0.0f, gameObject.GetComponent<AudioSource>().pitch, 0.5f);
            Destroy (this.gameObject, 0.5f);
            }
    }

    public void PlayButton1Sound() {
        if (GameSetting.GetInstance().playerConfiguration.isSoundOn) {
            audio.PlayOneShot(btn1);
        }
    }
    public void PlayButton2Sound() {
        if (GameSetting.GetInstance().playerConfiguration.isSoundOn) {
        audio.PlayOneShot(btn2);
        }
    }
    public void PlayButtonBackSound() {
        if (GameSetting.GetInstance().playerConfiguration.isSoundOn) {
        audio.PlayOneShot(back);
        }
    }

	// Use this for initialization
	void Start () {
        // Persisting the object lets the music continue across scene changes.
        GameObject.DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
    }
	
    // Update is called once per frame
    void Update() {
        if (audioSource != null && !audioSource.isPlaying &&
        GameSetting.GetInstance().playerConfiguration.isMusicOn) {
            audioSource.Play();
        }
        if (audioSource != null && audioSource.isPlaying && 
        !GameSetting.GetInstance().playerConfiguration.isMusicOn) {
            audioSource.Stop();
        }
    }
}
