/*
 * Each time the panel is enabled, its controls are loaded from the saved settings, and every
 * change is forwarded to the callback, which stores it. The left-hand choice lives only in this
 * object. Update polls the slider, so any move causes a call and a save.
 */
using UnityEngine;

// The pause panel ("PauseUI_C"): its buttons and slider go to the callback (SnipUIManager).
public class SnipUIPauseManager : MonoBehaviour
{
	public UISlider sensitivitySlider;
	public GameObject soundOnObject;
	public GameObject musicOnObject;
	/// <summary>
	/// Set by SnipUIManager.Awake; Update and every click use it without a null check.
	/// </summary>
	public IPauseCallback callback;
	/// <summary>
	/// Starts false and is never read from settings, so the first click always moves the buttons to
	/// the left.
	/// </summary>
	private bool leftHandAim;
	private float sensitivity;

	void OnEnable ()
	{
		PlayerConfiguration pc = GameSetting.GetInstance().playerConfiguration;
		soundOnObject.SetActive(pc.isSoundOn);
		musicOnObject.SetActive(pc.isMusicOn);
		sensitivity = pc.sensitivity;
		sensitivitySlider.sliderValue = sensitivity;
	}

	void Update ()
	{
		// OnEnable sets both the field and the slider, so enabling the panel does not trigger a
		// save.
		if (sensitivitySlider.sliderValue != sensitivity)
		{
			sensitivity = sensitivitySlider.sliderValue;
			callback.OnUpdateSensitivity(sensitivity);
		}
	}

	public void OnSoundClick()
	{
		// Flips the stored setting rather than a local flag, which relies on the callback saving
		// it before the next click.
		bool soundOn = !GameSetting.GetInstance().playerConfiguration.isSoundOn;
		soundOnObject.SetActive(soundOn);
		callback.OnUpdateSoundState(soundOn);
	}

	public void OnMusicClick()
	{
		bool musicOn = !GameSetting.GetInstance().playerConfiguration.isMusicOn;
		musicOnObject.SetActive(musicOn);
		callback.OnUpdateMusicState(musicOn);
	}

	public void OnLeftHandAimClick()
	{
		leftHandAim = !leftHandAim;
		callback.OnUpdateLeftHandAimState(leftHandAim);
	}

	public void OnContinueClick()
	{
		callback.OnContinue();
	}

	public void OnExitClick()
	{
		callback.OnExit();
	}
}
