/*
 * Turns game events into HUD changes. Counts and rates go to labels and sliders, and one-off
 * events flash a widget that then fades. A used item is sent to PlayerPropsManager by matching its
 * id. Awake fills the item slots from the saved player configuration and makes this object the
 * callback of the pause panel and of every slot. Pausing, resuming and the new-zombie panel pair
 * PlayerPropsManager.OnPause with OnContinue. Sound, music and sensitivity changes are written to
 * GameSetting and saved at once.
 */
using UnityEngine;

// The mission HUD, on the object named "SnipUIManager": shows what PlayerPropsManager and
// StoryController report, uses the item slots' items and answers the pause panel.
public class SnipUIManager : MonoBehaviour, IUIItemSlotCallback, IPauseCallback
{
	public PlayerPropsManager playerPropsManager;
	public StoryController storyController;
	public CrossHairManager crossHairManager;
	public UISlider hpSlider;
	public UISlider proofSlider;
	public UILabel ammoLabel;
	public UILabel fireRateLabel;
	public UISprite weaponSprite;
	public UILabel killLabel;
	public UILabel killStreakLabel;
	public UILabel timeLabel;
	public UILabel headShotLabel;
	public UILabel hurtLabel;
	public UISprite hurtSprite;
	public UISprite bitSprite;
	public ClawController clawController;
	public GameObject touchObject;
	public GameObject successSignObject;
	public GameObject failedSignObject;
	public MissionNotificationController missionNotificationController;
	public MissionWarningWord warningWord;
	public NewZombieTypeController newZombieTypeController;
	public SnipUIPauseManager pauseManager;
	public SnipUIItemSlot[] itemSlots;
	public Transform[] leftHandAimButtons;
	public AudioClip button1Clip;
	public AudioClip button2Clip;
	public AudioClip buttonBackClip;

	/// <summary>
	/// Set by setStoryType. It is the mission's enemy type, which also decides whether the kill
	/// counter shows.
	/// </summary>
	public SFSM_Sniper_Zombie.StoryEnemyType enemyType { get; set; }
	public bool isEndlessSniper { get; set; }

	/// <summary>
	/// Read-only pass-through to PlayerPropsManager; nothing here sets it.
	/// </summary>
	public bool showLuckAmmo
	{
		get
		{
			return playerPropsManager.showLuckAmmo;
		}
	}

	void Awake ()
	{
		pauseManager.callback = this;
		// The slots hold the items equipped in the player's item slots.
		GameSetting setting = GameSetting.GetInstance();
		// Slot i on screen takes the item of saved slot i, so playerConfiguration.itemSlots needs
		// at least as many entries as itemSlots. A slot whose item comes back null is hidden and
		// skipped later by updateItemSlots.
		for (int i = 0; i < itemSlots.Length; i++)
		{
			WeaponConfiguration.ShopItem item = setting.GetItemWithId(setting.playerConfiguration.itemSlots[i].itemId);
			itemSlots[i].item = item;
			itemSlots[i].iUIItemSlotCallback = this;
			itemSlots[i].gameObject.SetActive(item != null);
		}
	}

	/// <summary>
	/// Redraws only the slots that hold an item; it runs after setStoryType and after every item
	/// use.
	/// </summary>
	void updateItemSlots()
	{
		foreach (SnipUIItemSlot slot in itemSlots)
		{
			if (slot.item != null)
			{
				slot.updateData();
			}
		}
	}

	// Shows a widget at full alpha and fades it out.
	void flash(UIWidget widget)
	{
		// Resetting alpha to 1 before starting the NGUI alpha tween to 0 over one second restarts
		// the fade when the same widget flashes again mid-fade.
		widget.alpha = 1f;
		TweenAlpha.Begin(widget.gameObject, 1f, 0f);
	}

	public void GotHurt(float angle)
	{
		// The indicator is turned by the given angle in degrees around the z axis before it
		// flashes.
		hurtSprite.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
		flash(hurtSprite);
	}

	public void OnHurt(int hp)
	{
		// A loss of 25 shows "-25".
		hurtLabel.text = "-" + hp;
		flash(hurtLabel);
	}

	public void OnUpdateHp(float hpRate, float proofRate)
	{
		hpSlider.sliderValue = hpRate;
		// A negative proof rate means no proof bar.
		proofSlider.gameObject.SetActive(proofRate >= 0f);
		// The value is set even while the bar is hidden.
		proofSlider.sliderValue = proofRate;
	}

	public void OnUpdateAmmo(int ammo, int spare, bool isInfinity, bool hasGoldenClip)
	{
		// With 7 loaded and 21 spare the label reads "7/21"; infinite ammo shows "--".
		ammoLabel.text = isInfinity ? "--" : ammo + "/" + spare;
	}

	public void OnUpdateOil(float ammo, bool hasGoldenClip)
	{
		// The cast drops the fraction, so 12.9 shows "12".
		ammoLabel.text = ((int)ammo).ToString();
	}

	public void OnUpdateWeapon(string name)
	{
		weaponSprite.spriteName = name;
	}

	public void OnChangeWeapon(string name)
	{
		OnUpdateWeapon(name);
	}

	public void OnChangeFireRate(float fireRate)
	{
		// Two decimals, so 1.5 shows "1.50".
		fireRateLabel.text = fireRate.ToString("0.00");
	}

	public void OnUpdateKillNum(int kills, int total)
	{
		killLabel.text = kills + "/" + total;
	}

	public void OnUpdateKillStreak(int streak)
	{
		// A streak of 1 or less changes nothing, so the label keeps its last text.
		if (streak > 1)
		{
			killStreakLabel.text = "x" + streak;
			flash(killStreakLabel);
		}
	}

	public void OnUpdateTime(float time)
	{
		// Minutes and seconds from whole seconds: 125.7 gives 125, shown as "02:05". Past 99
		// minutes the minutes take three digits.
		timeLabel.text = string.Format("{0:00}:{1:00}", (int)time / 60, (int)time % 60);
	}

	public void ShowHeadShot(int gold)
	{
		headShotLabel.text = "+" + gold;
		flash(headShotLabel);
	}

	public void ShowBit()
	{
		flash(bitSprite);
	}

	public void ShowClaw(bool isLeft)
	{
		clawController.ShowClaw(isLeft);
	}

	public void setTouchDisable()
	{
		touchObject.SetActive(false);
	}

	public void ShowSuccessSignObject()
	{
		successSignObject.SetActive(true);
	}

	public void ShowFailedSignObject()
	{
		failedSignObject.SetActive(true);
	}

	public void showMissionWords(string[] words)
	{
		missionNotificationController.ShowNotification(words);
	}

	public void showWarningWord(string word)
	{
		// Each warning is a fresh copy of the template, so several can show at once. The copy is
		// activated and placed under the template's parent with its local position and scale; the
		// template itself is left untouched.
		GameObject go = (GameObject)Instantiate(warningWord.gameObject);
		go.SetActive(true);
		go.transform.parent = warningWord.transform.parent;
		go.transform.localPosition = warningWord.transform.localPosition;
		go.transform.localScale = warningWord.transform.localScale;
		go.GetComponent<MissionWarningWord>().SetWord(word);
	}

	// The new zombies are shown with the game paused.
	public void ShowNewZombieTypeController(string[] types)
	{
		newZombieTypeController.gameObject.SetActive(true);
		newZombieTypeController.setZombies(types);
		playerPropsManager.OnPause();
	}

	/// <summary>
	/// Resumes the game paused by ShowNewZombieTypeController, so it should only follow that call.
	/// </summary>
	public void hideNewZombieTypeController()
	{
		newZombieTypeController.gameObject.SetActive(false);
		playerPropsManager.OnContinue();
	}

	public void setStoryType(SFSM_Sniper_Zombie.StoryType storyType, SFSM_Sniper_Zombie.StoryEnemyType storyEnemyType)
	{
		enemyType = storyEnemyType;
		// The kill counter shows only for the Normal enemy type.
		killLabel.gameObject.SetActive(storyEnemyType == SFSM_Sniper_Zombie.StoryEnemyType.Normal);
		updateItemSlots();
	}

	public void OnUserItem(WeaponConfiguration.ShopItem item)
	{
		WeaponConfiguration config = GameSetting.GetInstance().weaponConfiguration;
		// Compares the id against each configured consumable in turn, and the first match wins. An
		// id that matches none triggers no action, but the slots are still refreshed.
		if (item.id == config.healthRecover.id)
		{
			playerPropsManager.healthRecover();
		}
		else if (item.id == config.normalGrenade.id)
		{
			playerPropsManager.throwNormalGrenade();
		}
		else if (item.id == config.highGrenade.id)
		{
			playerPropsManager.throwHighGrenade();
		}
		else if (item.id == config.burnGrenade.id)
		{
			playerPropsManager.throwBurnGrenade();
		}
		else if (item.id == config.zombieAttractTarget.id)
		{
			playerPropsManager.throwZombieAttracTarget();
		}
		else if (item.id == config.timeFreeze.id)
		{
			playerPropsManager.timeFreeze();
		}
		else if (item.id == config.headLargen.id)
		{
			playerPropsManager.useHeadLargen();
		}
		// Redraws the slots from their items after the use.
		updateItemSlots();
	}

	public void PlayButton1Sound()
	{
		NGUITools.PlaySound(button1Clip);
	}

	public void PlayButton2Sound()
	{
		NGUITools.PlaySound(button2Clip);
	}

	public void PlayButtonBackSound()
	{
		NGUITools.PlaySound(buttonBackClip);
	}

	// The pause button.
	public void OnPause()
	{
		// Stops the game before showing the panel. The panel's OnEnable then reloads the saved
		// settings into its controls.
		playerPropsManager.OnPause();
		pauseManager.gameObject.SetActive(true);
	}

	public void OnUpdateSoundState(bool isOn)
	{
		// Each toggle is saved at once rather than when the panel closes.
		GameSetting.GetInstance().playerConfiguration.isSoundOn = isOn;
		GameSetting.GetInstance().save();
	}

	public void OnUpdateMusicState(bool isOn)
	{
		GameSetting.GetInstance().playerConfiguration.isMusicOn = isOn;
		GameSetting.GetInstance().save();
		// PlayerPropsManager is told only after the new value is stored.
		playerPropsManager.updateMusicState();
	}

	// The aim and fire buttons go to the left hand's side, or back to the right's; no setting keeps it.
	public void OnUpdateLeftHandAimState(bool isLeftHand)
	{
		foreach (Transform button in leftHandAimButtons)
		{
			Vector3 position = button.localPosition;
			// Mirrors x about the parent's origin. For example, 120 becomes -120 for the left hand
			// and goes back to 120 otherwise. Using Abs keeps repeated calls with the same choice
			// from flipping the buttons again.
			position.x = isLeftHand ? -Mathf.Abs(position.x) : Mathf.Abs(position.x);
			button.localPosition = position;
		}
	}

	public void OnExit()
	{
		// Game exit runs first, then OnContinue resumes what OnPause stopped, and only then is
		// "GamePanel" loaded.
		playerPropsManager.OnGameExit();
		playerPropsManager.OnContinue();
		LevelController.GetInstance().loadLevelWithClearAndLoadingScen("GamePanel");
	}

	public void OnContinue()
	{
		// Hides the panel, then resumes the game that OnPause stopped.
		pauseManager.gameObject.SetActive(false);
		playerPropsManager.OnContinue();
	}

	public void OnUpdateSensitivity(float sensitivity)
	{
		// Called from the pause panel whenever its slider value changes. The value is stored and
		// saved each time before PlayerPropsManager is told.
		GameSetting.GetInstance().playerConfiguration.sensitivity = sensitivity;
		GameSetting.GetInstance().save();
		playerPropsManager.OnUpdateSensitivity();
	}
}
