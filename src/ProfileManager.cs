/*
 * Shows the player's level, level progress, missions, kills, deaths and headshots. Every value is
 * read from the player configuration on the GameSetting instance. Closing only deactivates the
 * object, so the next activation runs OnEnable again and reloads the numbers.
 */
using UnityEngine;

/// <summary>
/// Panel pops in from 0.2 scale and fills its labels from the player configuration each time it
/// is enabled.
/// </summary>
public class ProfileManager : MonoBehaviour {
	
	public UILabel level;
	public UISlider levelRateProgress;

	public UILabel missions;

	public UILabel kills;

	public UILabel deaths;

	public UILabel headshots;
	/// <summary>
	/// The labels are filled before the scale tween restarts. The scale is forced to 0.2 before
	/// Reset, so every opening starts from the same small size.
	/// </summary>
	private void OnEnable() {
		this.updateData();
		TweenScale tween = this.GetComponent<TweenScale>();
		if(tween !=null) {
			tween.enabled = true;
			this.gameObject.transform.localScale = Vector3.one * 0.2f;
			tween.Reset();
		}
	}
	
	public void OnMail() {
	}
	
	public void OnRateUs() {
		
	}
	
	public void OnClose() {
		// The panel is deactivated rather than destroyed, so it can be shown again and refreshed
		// through OnEnable.
		this.gameObject.SetActive(false);
	}
	
	void Start () {
	}
	
    void Update () {
	
	}
	
	
	void updateData() {
		level.text = GameSetting.GetInstance().playerConfiguration.GetLevel().ToString();
		levelRateProgress.sliderValue = GameSetting.GetInstance().playerConfiguration.GetLevelRate();

		missions.text = GameSetting.GetInstance().playerConfiguration.completeMissionsCount.ToString();

		kills.text = GameSetting.GetInstance().playerConfiguration.killZombieCount.ToString();

		deaths.text = GameSetting.GetInstance().playerConfiguration.deaths.ToString();
		headshots.text = GameSetting.GetInstance().playerConfiguration.shootHeadCount.ToString();
	}
}
