using UnityEngine;

/// <summary>
/// Panel pops in from 0.2 scale each time it is enabled, and fills its labels once in Start from
/// the player configuration.
/// </summary>
public class ProfileManager : MonoBehaviour {
	
	public UILabel level;
	public UISlider levelRateProgress;

	public UILabel missions;

	public UILabel kills;

	public UILabel deaths;

	public UILabel headshots;
	private void OnEnable() {
		TweenScale tween = this.GetComponent<TweenScale>();
		if(tween !=null) {
			tween.enabled = true;
			// Scale is reset before Reset so the tween restarts from the small size on every
			// reopen.
			this.gameObject.transform.localScale = Vector3.one * 0.2f;
			tween.Reset();
		}
	}
	
	public void OnMail() {
	}
	
	public void OnRateUs() {
		
	}
	
	public void OnClose() {
		this.gameObject.SetActive(false);
	}
	
	void Start () {
		// Start runs once per component, so reopening the panel shows the values read the first
		// time.
		this.updateData();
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
