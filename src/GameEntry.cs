/*
 * Drives the main map screen. Start builds the mission buttons that match the player's tutorial
 * progress, shows or hides the reward buttons, shows any weapon passed in through
 * LevelController.transmitObject, and may open a purchase offer after a failed mission. Most
 * public On* handlers either load another scene through LevelController and show the top bar's
 * loading state, or instantiate a popup prefab under a panel, usually handing this object to it.
 * Offer state is kept in PlayerPrefs flags named "offer_gift_package_pay_done_" plus a billing id,
 * and in the GameSetting.failOfferGift marker string. Update runs a hold timer for the rate button
 * and keeps the online reward button's spin in step with CountdownTimer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEntry : MonoBehaviour
{
	private static bool isShowAd = true;

	/// <summary>
	/// Seconds the press timer must add up in Update before OpenGiftDialog fires.
	/// </summary>
	private const float OpenTrigger = 4f;

	private const int MAX_DIS = 100;

	public UIRoot root;

	public bool debugMission;

	public GameObject mapButton;

	public Transform mapButtonPanel;

	public GameObject killAllMapButton;

	public GameObject protectMapButton;

	public GameObject bossMapButton;

	public GameObject timeLimitMapButton;

	public GameObject debugMissionGameObject;

	public Transform debugMapButtonPanel;

	public GameObject missionInfoObject;

	public Transform missionInfoParent;

	public TopBarLogic topBarLogic;

	public NewWeaponNotification newWeaponNotification;

	public UISprite newSprite;

	public GameObject spinnerBtn;

	public GameObject bankBtn;

	public GameObject tvBtn;

	public GameObject goldenBarBtn;

	public bool canGoBack;

	public GameObject clickMask;

	public GameObject fromFirstLoadObject;

	public GameObject vungleButton;

	public GameObject vungleGold;

	public GameObject vungleGoldFlyObject;

	public GameObject vungleGoldWord;

	public GameObject topBarGoldObject;

	public GameObject topBarCashObject;

	public GameObject spinnerNewSignObject;

	public GameObject ratePopupObject;

	public GameObject specialOffObject;

	public Transform specialOffParent;

	public GameObject specialOffBtn;

	public GameObject dailyTaskObject;

	public GameObject dailyTaskBtn;

	public GameObject onlineRewardObject;

	public GameObject onlineRewardBtn;

	public GameObject failRecommendObject;

	public GameObject luckOfMoneyGameObject;

	public GameObject endlessSniperMissionGameObject;

	public GameObject profilePanel;

	public GameObject onemaoGiftPanel;

	public GameObject bigGiftPanel;

	public GameObject commendweaponPanel;

	public GameObject btnonemao;

	public GameObject btnBigGift;

	public GameObject btnSpecialOff;

	public GameObject panelHint;

	/// <summary>
	/// Hold-timer state. OnPressRateBtn starts it, OnReleaseRateBtn cancels it, and Update advances
	/// it and fires once it reaches OpenTrigger.
	/// </summary>
	private float giftOpenTimer;

	private bool isOpenSuccess;

	private bool startOpenTimer;

	/// <summary>
	/// Copies the stored array into a list, appends the new entry and writes back a new array. It
	/// does not look for an existing entry with the same index, and GetMissionPosition returns the
	/// first match. missionInfoList must be non-null here, because the List constructor rejects
	/// null.
	/// </summary>
	private void AddMissionPosition(int index, Vector2 position)
	{
		Debug.Log("AddMissionPosition :" + index);
		List<PlayerConfiguration.MissionInfo> missionInfos = new List<PlayerConfiguration.MissionInfo>(GameSetting.GetInstance().playerConfiguration.missionInfoList);
		PlayerConfiguration.MissionInfo missionInfo = new PlayerConfiguration.MissionInfo
		{
			index = index,
			x = position.x,
			y = position.y
		};
		missionInfos.Add(missionInfo);
		GameSetting.GetInstance().playerConfiguration.missionInfoList = missionInfos.ToArray();
	}

	public void checkOfferGift()
	{
	}

	/// <summary>
	/// Returns false during the first 360 seconds after GameSetting.firstLoadTime. After that it
	/// passes only when chance is 0..30, which is 31 of the 100 values Range(0, 100) can return. It
	/// then offers a random unpaid package from billing ids 3 to 5. It returns false when all three
	/// are paid or when OnOfferWeapon declines.
	/// </summary>
	public bool OnLevelHardOfferWeapon()
	{
		int chance = UnityEngine.Random.Range(0, 100);
		if (Time.realtimeSinceStartup - GameSetting.firstLoadTime < 360f)
		{
			return false;
		}
		if (chance > 30)
		{
			return false;
		}
		int giftBillingId = CheckLevelHardWeaponGiftId();
		if (giftBillingId == -1)
		{
			return false;
		}
		return OnOfferWeapon(giftBillingId);
	}

	/// <summary>
	/// A missing PlayerPrefs key reads as 0, so a package that was never bought counts as unpaid.
	/// Returns -1 only when ids 3, 4 and 5 are all flagged.
	/// </summary>
	private int CheckLevelHardWeaponGiftId()
	{
		List<int> list = new List<int>();
		for (int i = 3; i <= 5; i++)
		{
			string key = "offer_gift_package_pay_done_" + i;
			if (PlayerPrefs.GetInt(key) == 0)
			{
				list.Add(i);
			}
		}
		int num = -1;
		if (list.Count == 0)
		{
			return num;
		}
		num = UnityEngine.Random.Range(0, list.Count);
		return list[num];
	}

	/// <summary>
	/// Id 6 is added without checking its flag, so the list is never empty and the method never
	/// returns -1, even when ids 2 to 5 are all paid.
	/// </summary>
	private int CheckFailWeaponGiftId()
	{
		List<int> list = new List<int>();
		for (int i = 2; i <= 6; i++)
		{
			string key = "offer_gift_package_pay_done_" + i;
			if (i == 6)
			{
				list.Add(i);
			}
			else if (PlayerPrefs.GetInt(key) == 0)
			{
				list.Add(i);
			}
		}
		int index = UnityEngine.Random.Range(0, list.Count);
		return list[index];
	}

	/// <summary>
	/// Maps billing ids 2 to 5 to weapon ids. Any other id, including 6, gives -1.
	/// </summary>
	private int GetWeaponIdByBillingId(int _billing_id)
	{
		int result = -1;
		if (_billing_id == 3)
		{
			result = 20012;
		}
		else if (_billing_id == 2)
		{
			result = 20016;
		}
		else if (_billing_id == 4)
		{
			result = 20014;
		}
		else if (_billing_id == 5)
		{
			result = 20006;
		}
		return result;
	}

	/// <summary>
	/// Appends the marker for this billing id to failOfferGift and persists the whole string.
	/// GetOfferGiftBillingId checks for these same markers. An id outside 2..6 appends nothing but
	/// still rewrites the saved string.
	/// </summary>
	private void SaveOfferWeaponId(int _bill_id)
	{
		if (_bill_id == 2)
		{
			GameSetting.GetInstance().failOfferGift += "P90";
		}
		else if (_bill_id == 3)
		{
			GameSetting.GetInstance().failOfferGift += "M4";
		}
		else if (_bill_id == 4)
		{
			GameSetting.GetInstance().failOfferGift += "M249";
		}
		else if (_bill_id == 5)
		{
			GameSetting.GetInstance().failOfferGift += "yangdao";
		}
		else if (_bill_id == 6)
		{
			GameSetting.GetInstance().failOfferGift += "BigGift";
		}
		PlayerPrefs.SetString("fail_offer_gift_name", GameSetting.GetInstance().failOfferGift);
	}

	/// <summary>
	/// Walks billing ids 2 to 6 in fixed order and returns the first one whose marker is absent.
	/// Paired with SaveOfferWeaponId, each package is offered once in sequence by the fail path,
	/// and -1 is returned once all five markers are present.
	/// </summary>
	private int GetOfferGiftBillingId()
	{
		string text = GameSetting.GetInstance().failOfferGift;
		if (!text.Contains("P90"))
		{
			return 2;
		}
		if (!text.Contains("M4"))
		{
			return 3;
		}
		if (!text.Contains("M249"))
		{
			return 4;
		}
		if (!text.Contains("yangdao"))
		{
			return 5;
		}
		if (!text.Contains("BigGift"))
		{
			return 6;
		}
		return -1;
	}

	/// <summary>
	/// Id 6 opens the big gift panel and ids 2 to 5 go through OnOfferWeapon. Either way failTimes
	/// is reset to 0, so another failure is needed before the next offer. -1 does nothing.
	/// </summary>
	private void processFailRecommend(int _offer_id)
	{
		if (_offer_id != -1)
		{
			if (_offer_id == 6)
			{
				OnGiftBig();
				GameSetting.GetInstance().failTimes = 0;
			}
			else
			{
				OnOfferWeapon(_offer_id);
				GameSetting.GetInstance().failTimes = 0;
			}
		}
	}

	/// <summary>
	/// Needs the tutorial to be over, 360 seconds since first load and at least one recorded
	/// failure. It first runs the ordered one-time sequence and records the marker. Once all
	/// markers exist, a 30% roll (0..29) picks from CheckFailWeaponGiftId, and that path saves no
	/// marker. True means an offer was dispatched, although OnOfferWeapon may show nothing when
	/// that package is already paid.
	/// </summary>
	public bool checkFailRecommend()
	{
		if (!GameSetting.GetInstance().isTutorialsOver)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - GameSetting.firstLoadTime < 360f)
		{
			return false;
		}
		if (GameSetting.GetInstance().failTimes >= 1)
		{
			int offerGiftBillingId = GetOfferGiftBillingId();
			if (offerGiftBillingId != -1)
			{
				processFailRecommend(offerGiftBillingId);
				SaveOfferWeaponId(offerGiftBillingId);
				return true;
			}
			int chance = UnityEngine.Random.Range(0, 100);
			if (chance < 30)
			{
				int giftBillingId = CheckFailWeaponGiftId();
				if (giftBillingId != -1)
				{
					processFailRecommend(giftBillingId);
					return true;
				}
			}
		}
		return false;
	}

	private void ClickMore()
	{
	}

	private void ClickPlay()
	{
		// The analytics event is sent only while no level load is in progress.
		if (!UnityEngine.Application.isLoadingLevel)
		{
			ThirdPartUtil.GoogleAnalyticsEvent("UI", "Click UI", "Play", 0L);
		}
	}

	private void ClickRate()
	{
		if (!isOpenSuccess)
		{
		}
	}

	/// <summary>
	/// Lays out one debug button per mission, two per row. x is -100 for even i and +100 for odd i.
	/// y starts at 90 for i = 0 and 1, then 60 for i = 2 and 3, and so on. The mapButton prefab
	/// must carry a DebugMapButton. The panel's UIGrid is then asked to reposition its children.
	/// </summary>
	public void generateDebugStory()
	{
		StaticMissionContent.Mission[] missions = GameSetting.GetInstance().staticMissionContent.missions;
		for (int i = 0; i < missions.Length; i++)
		{
			Vector3 position = new Vector3((i % 2 * 2 - 1) * 100, -(i / 2 - 3) * 30f, -1f);
			GameObject button = UnityEngine.Object.Instantiate(mapButton) as GameObject;
			DebugMapButton debugButton = button.GetComponent<DebugMapButton>();
			debugButton.missionIndex = i;
			button.transform.parent = debugMapButtonPanel;
			button.transform.localPosition = position;
			button.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		debugMapButtonPanel.gameObject.GetComponent<UIGrid>().Reposition();
	}

	public void GenerateStory()
	{
		// Makes sure missionInfoList is non-null before it is read further down.
		RefreshMissionPosition();
		bool[] missionPrecess = GameSetting.GetInstance().playerConfiguration.missionPrecess;
		int doneCount = 0;
		// Missions 0 and 1 are the tutorial missions (see OnStartTutorials0Story and
		// OnStartTutorials1Story), so counting starts at index 2.
		for (int i = 2; i < missionPrecess.Length; i++)
		{
			if (missionPrecess[i])
			{
				doneCount++;
			}
		}
		// The ratio uses the full array length, tutorials included. Example: with 50 missions and
		// 10 done, 10 / 50 * 4 = 0.8, which truncates to 0, giving 2 buttons. The count ranges
		// from 1, when nothing is done, up to 5.
		int buttonCount = 2 + (int)((float)doneCount / missionPrecess.Length * 4f);
		if (doneCount == 0)
		{
			buttonCount = 1;
		}
		// With 4 or more missions done, at least 3 buttons are shown.
		if (doneCount >= 4 && buttonCount <= 3)
		{
			buttonCount = 3;
		}
		Debug.Log("num:" + buttonCount);
		// -1 marks a slot still to fill. It is the sentinel tested by the fill passes below.
		int[] missionIndexes = new int[buttonCount];
		for (int i = 0; i < buttonCount; i++)
		{
			missionIndexes[i] = -1;
		}
		int filled = 0;
		// First pass: the lowest-numbered unfinished missions fill the slots in index order.
		for (int i = 2; i < missionPrecess.Length; i++)
		{
			if (!missionPrecess[i])
			{
				missionIndexes[filled++] = i;
				if (filled >= buttonCount)
				{
					break;
				}
			}
		}
		for (int slot = 0; slot < buttonCount; slot++)
		{
			if (missionIndexes[slot] >= 0)
			{
				continue;
			}
			bool found = false;
			PlayerConfiguration.MissionInfo[] missionInfoList = GameSetting.GetInstance().playerConfiguration.missionInfoList;
			// Every entry not already held by another slot overwrites this slot, so the slot ends
			// up with the last such entry in the list. found is set when any entry fits.
			foreach (PlayerConfiguration.MissionInfo missionInfo in missionInfoList)
			{
				bool unused = true;
				for (int other = 0; other < buttonCount; other++)
				{
					if (missionIndexes[other] == missionInfo.index && missionIndexes[other] > 0)
					{
						unused = false;
					}
				}
				if (unused)
				{
					missionIndexes[slot] = missionInfo.index;
					found = true;
				}
			}
			if (found)
			{
				continue;
			}
			bool duplicate = false;
			// Last resort: a random index from 100 to 144 (the upper bound is exclusive), redrawn
			// until no other slot holds it.
			do
			{
				missionIndexes[slot] = UnityEngine.Random.Range(100, 145);
				duplicate = false;
				for (int other = 0; other < buttonCount; other++)
				{
					if (other != slot && missionIndexes[other] == missionIndexes[slot])
					{
						duplicate = true;
					}
				}
			}
			while (duplicate);
		}
		for (int i = 0; i < buttonCount; i++)
		{
			Vector2 missionPosition = GetMissionPosition(missionIndexes[i]);
			// A stored x of exactly 0 counts as no stored position, and the slot's default from
			// list_missionPos is used instead. That list needs at least buttonCount entries.
			if (missionPosition.x == 0f)
			{
				missionPosition = GameSetting.GetInstance().list_missionPos[i];
			}
			Debug.Log("missionIndex[i]:" + missionIndexes[i]);
			StaticMissionContent.Mission mission = GameSetting.GetInstance().staticMissionContent.missions[missionIndexes[i]];
			GameObject button = null;
			// The type must be one of these four strings. Any other leaves button null for the
			// transform calls below.
			if (mission.type == "boss")
			{
				button = UnityEngine.Object.Instantiate(bossMapButton) as GameObject;
			}
			if (mission.type == "killAll")
			{
				button = UnityEngine.Object.Instantiate(killAllMapButton) as GameObject;
			}
			if (mission.type == "protect")
			{
				button = UnityEngine.Object.Instantiate(protectMapButton) as GameObject;
			}
			if (mission.type == "timeLimit")
			{
				button = UnityEngine.Object.Instantiate(timeLimitMapButton) as GameObject;
			}
			button.transform.parent = mapButtonPanel;
			button.transform.localScale = Vector3.one;
			button.transform.localRotation = Quaternion.identity;
			button.transform.localPosition = new Vector3(missionPosition.x, missionPosition.y, -1f);
			button.GetComponent<MapButton>().missionIndex = missionIndexes[i];
			button.SetActive(true);
			if (button.GetComponent<MapButton>().colorChangerSprie != null && mission.type == "killAll")
			{
				// Only killAll buttons are tinted: difficulty 5 is red, any other value of 3 or
				// more is amber, and lower values are white.
				if (mission.difficulty == 5)
				{
					button.GetComponent<MapButton>().colorChangerSprie.color = new Color(1f, 0f, 0f, 1f);
				}
				else if (mission.difficulty >= 3)
				{
					button.GetComponent<MapButton>().colorChangerSprie.color = new Color(1f, 0.73f, 0f, 1f);
				}
				else
				{
					button.GetComponent<MapButton>().colorChangerSprie.color = new Color(1f, 1f, 1f, 1f);
				}
			}
		}
		spinnerBtn.SetActive(true);
		// Persists the settings after the map is built, including the missionInfoList array if
		// RefreshMissionPosition just created it.
		GameSetting.GetInstance().save();
	}

	private Vector2 GetMissionPosition(int index)
	{
		// Creates an empty array on first use, so the lookup below can always iterate.
		if (GameSetting.GetInstance().playerConfiguration.missionInfoList == null)
		{
			GameSetting.GetInstance().playerConfiguration.missionInfoList = new PlayerConfiguration.MissionInfo[0];
		}
		PlayerConfiguration.MissionInfo[] missionInfoList = GameSetting.GetInstance().playerConfiguration.missionInfoList;
		foreach (PlayerConfiguration.MissionInfo missionInfo in missionInfoList)
		{
			if (missionInfo.index == index)
			{
				return new Vector2(missionInfo.x, missionInfo.y);
			}
		}
		// Zero means "no stored position". GenerateStory checks only x to detect it.
		return Vector2.zero;
	}

	private GameObject GetGiftObject(int _type)
	{
		// Type 5 selects the big gift panel. Type 0 and any other value fall back to the onemao
		// panel.
		if (_type == 0)
		{
			return onemaoGiftPanel;
		}
		if (_type == 5)
		{
			return bigGiftPanel;
		}
		return onemaoGiftPanel;
	}

	private void InitGiftPackage(int _type)
	{
		// The dialog type is set on the static controller before the panel is activated. The
		// back-reference is assigned only when the panel carries a GiftDialogController.
		GiftDialogController.SetDialogType(_type);
		GameObject giftObject = GetGiftObject(_type);
		giftObject.SetActive(true);
		GiftDialogController dialog = giftObject.GetComponent<GiftDialogController>();
		if (dialog != null)
		{
			dialog.curGameEntry = this;
		}
	}

	public void OnGiftOneMao()
	{
		// Package 1 is not offered again once its paid flag is 1.
		int @int = PlayerPrefs.GetInt("offer_gift_package_pay_done_" + 1);
		if (@int == 1)
		{
			return;
		}
		InitGiftPackage(0);
	}

	public void OnGiftBig()
	{
		InitGiftPackage(5);
	}

	public void OnGiftSpecialOff()
	{
		// The special offer opens only after completecntbyMpFive reaches at least 1.
		if (GameSetting.GetInstance().completecntbyMpFive >= 1)
		{
			OnSpecialOff();
		}
	}

	public void OnAnnouncement()
	{
		// The prefab is loaded by path from a Resources folder and placed at z = -140 under
		// specialOffParent, like the other popups.
		GameObject announcementPrefab = Resources.Load("Gift/Announcement") as GameObject;
		GameObject popup = UnityEngine.Object.Instantiate(announcementPrefab) as GameObject;
		popup.transform.parent = specialOffParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void OnMoreGame()
	{
	}

	public void OnSalesOffPayment()
	{
		ShowPanelHint();
	}

	private void onIvySalesPaymentSuccess(int billingId)
	{
	}

	public void OnLoginThreeSixZero()
	{
	}

	private bool IsWeaponOfferDone(int _bill_id)
	{
		// Any nonzero flag counts as paid, and a missing key reads as 0.
		int @int = PlayerPrefs.GetInt("offer_gift_package_pay_done_" + _bill_id);
		if (@int == 0)
		{
			return false;
		}
		return true;
	}

	private bool OnOfferWeapon(int _bill_id)
	{
		if (IsWeaponOfferDone(_bill_id))
		{
			return false;
		}
		// The weapon id is handed to the dialog controller statically, before the panel is
		// activated.
		CommendWeaponDialogCtrl.SetWeaponId(GetWeaponIdByBillingId(_bill_id));
		commendweaponPanel.SetActive(true);
		return true;
	}

	public void OnCasinoTable()
	{
		LevelController.GetInstance().loadLevel("CasinoTable");
	}

	public void OnDailyTasks()
	{
		// Each call instantiates a new popup. It is positioned and given this object before
		// updateData, and only then activated.
		GameObject popup = UnityEngine.Object.Instantiate(dailyTaskObject) as GameObject;
		popup.transform.parent = specialOffParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popup.GetComponent<DailyTaskViewController>().gameEntry = this;
		popup.GetComponent<DailyTaskViewController>().updateData();
		popup.SetActive(true);
	}

	public void ShowPanelHint()
	{
		// Placed at z = -160, unlike the -140 used for the other popups under specialOffParent.
		GameObject hint = UnityEngine.Object.Instantiate(panelHint) as GameObject;
		hint.transform.parent = specialOffParent;
		hint.transform.localScale = new Vector3(1f, 1f, 1f);
		hint.transform.localPosition = new Vector3(0f, 0f, -160f);
	}

	public void OnDebug()
	{
		debugMission = !debugMission;
		if (debugMission)
		{
			debugMissionGameObject.SetActive(true);
		}
		else
		{
			debugMissionGameObject.SetActive(false);
		}
	}

	public void OnDebugReset()
	{
		// Clears and reloads the settings, then goes back to the previous level so it rebuilds
		// from the reset state.
		GameSetting.GetInstance().reset();
		GameSetting.GetInstance().refreshGameSetting();
		LevelController.GetInstance().backLastLevel();
	}

	public void OnEndlessSniper()
	{
		Debug.Log("OnEndlessSniper");
		GameObject popup = UnityEngine.Object.Instantiate(endlessSniperMissionGameObject) as GameObject;
		popup.transform.parent = missionInfoParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popup.GetComponent<EndlessSniperMissionViewController>().gameEntry = this;
		popup.GetComponent<EndlessSniperMissionViewController>().updateData();
	}

	public void OnEquipManager()
	{
		LevelController.GetInstance().loadLevelAsync("Equip");
		topBarLogic.showLoading();
	}

	public void OnOnlineRewards()
	{
		GameObject popup = UnityEngine.Object.Instantiate(onlineRewardObject) as GameObject;
		popup.transform.parent = specialOffParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popup.GetComponent<OnlineRewardsViewController>().topBarLogic = topBarLogic;
		popup.GetComponent<OnlineRewardsViewController>().gameEntry = this;
		popup.GetComponent<OnlineRewardsViewController>().updateData();
		popup.SetActive(true);
	}

	public void OnPaySuccess()
	{
		// updateData already refreshes the top bar once the tutorial is over. The second call also
		// covers the tutorial case.
		updateData();
		topBarLogic.updateUserInfo();
	}

	private void OnPressRateBtn()
	{
		// Pressing starts the hold timer from zero. If the button is held for OpenTrigger seconds,
		// FreeGoldListener grants 100 cash and 5 gold.
		startOpenTimer = true;
		giftOpenTimer = 0f;
		isOpenSuccess = false;
	}

	public void OnProfile()
	{
		profilePanel.SetActive(true);
	}

	public void OnPushToBank()
	{
		// Records the bottom panel as the bank source, then passes "bank" to the shop scene
		// through transmitObject.
		GameSetting.GetInstance().bankSource = GameSetting.BANK_SOURCE.BOTTOMPANEL;
		LevelController.GetInstance().transmitObject = "bank";
		LevelController.GetInstance().loadLevel("shop");
		topBarLogic.showLoading();
	}

	public void OnPushToBankLuckOfMoney()
	{
		// Same as OnPushToBank but leaves bankSource unchanged.
		LevelController.GetInstance().transmitObject = "bank";
		LevelController.GetInstance().loadLevel("shop");
		topBarLogic.showLoading();
	}

	public void OnPushToBankLuckOfMoneyCash()
	{
		LevelController.GetInstance().transmitObject = "bank_cash";
		LevelController.GetInstance().loadLevel("shop");
		topBarLogic.showLoading();
	}

	public void OnPushToBankMap()
	{
		GameSetting.GetInstance().bankSource = GameSetting.BANK_SOURCE.MAP;
		LevelController.GetInstance().transmitObject = "bank";
		LevelController.GetInstance().loadLevel("shop");
		topBarLogic.showLoading();
	}

	private void OnReleaseRateBtn()
	{
		// Releasing before the threshold cancels the timer, so no reward is granted.
		startOpenTimer = false;
		giftOpenTimer = 0f;
	}

	public void OnShop()
	{
		LevelController.GetInstance().loadLevelAsync("shop");
		topBarLogic.showLoading();
	}

	public void OnShowMissionInfo(int index)
	{
		// The mission is stored in the static LevelController.nextMission before the info panel is
		// built.
		StaticMissionContent.Mission mission = GameSetting.GetInstance().staticMissionContent.missions[index];
		LevelController.nextMission = mission;
		GameObject missionInfo = UnityEngine.Object.Instantiate(missionInfoObject) as GameObject;
		missionInfo.name = missionInfoObject.name + "_C";
		missionInfo.transform.parent = missionInfoParent;
		missionInfo.transform.localScale = new Vector3(1f, 1f, 1f);
		missionInfo.transform.localPosition = new Vector3(0f, 0f, 0f);
		missionInfo.GetComponent<MissionInfoController>().mission = mission;
		missionInfo.GetComponent<MissionInfoController>().curGameEntry = this;
		missionInfo.GetComponent<MissionInfoController>().UpdateUI();
	}

	public void OnShowTutorials0MissionInfo()
	{
		OnShowMissionInfo(0);
	}

	public void OnShowTutorials1MissionInfo()
	{
		OnShowMissionInfo(1);
	}

	public void OnSlot()
	{
		LevelController.GetInstance().loadLevelAsync("slot");
		topBarLogic.showLoading();
	}

	public void OnSpecialOff()
	{
		GameSetting.GetInstance().needPopupSpecialOff = false;
		GameObject popup = UnityEngine.Object.Instantiate(specialOffObject) as GameObject;
		popup.transform.parent = specialOffParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popup.GetComponent<SpecialOffPopupController>().gameEntry = this;
		popup.GetComponent<SpecialOffPopupController>().updateData();
		popup.SetActive(true);
	}

	public void OnSpinner()
	{
		LevelController.GetInstance().loadLevelAsync("Spinner");
		topBarLogic.showLoading();
	}

	public void OnStartStory(int index)
	{
		// nextMission must be set before the load, so the scene loaded from mission.scen can read
		// which mission to run.
		StaticMissionContent.Mission mission = GameSetting.GetInstance().staticMissionContent.missions[index];
		LevelController.nextMission = mission;
		Debug.Log("OnStartStory:" + index + " " + mission.scen);
		LevelController.GetInstance().loadLevelWithLoadingScen(mission.scen);
	}

	public void OnStartTutorials0Story()
	{
		OnStartStory(0);
	}

	public void OnStartTutorials1Story()
	{
		OnStartStory(1);
	}

	public void OnTest()
	{
		LevelController.GetInstance().loadLevelWithLoadingScen("street");
	}

	public void OnTools()
	{
		LevelController.GetInstance().loadLevelAsync("propsManager");
		topBarLogic.showLoading();
	}

	public void OnWeaponManager()
	{
		LevelController.GetInstance().loadLevelAsync("weapon");
		topBarLogic.showLoading();
	}

	public void OpenGiftDialog()
	{
		FreeGoldListener();
	}

	private void FreeGoldListener()
	{
		// Hard-coded grant, applied through purchaseSingleResource and then shown by refreshing
		// the top bar.
		Resource resource = new Resource();
		resource.cash = 100;
		resource.gold = 5;
		GameSetting.GetInstance().purchaseSingleResource(resource);
		topBarLogic.updateUserInfo();
	}

	private void RefreshMissionPosition()
	{
		if (GameSetting.GetInstance().playerConfiguration.missionInfoList == null)
		{
			GameSetting.GetInstance().playerConfiguration.missionInfoList = new PlayerConfiguration.MissionInfo[0];
		}
	}

	public void ShowLuckOfMoney(Resource cost)
	{
		GameObject popup = UnityEngine.Object.Instantiate(luckOfMoneyGameObject) as GameObject;
		popup.transform.parent = specialOffParent;
		popup.transform.localPosition = new Vector3(0f, 0f, -140f);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popup.GetComponent<LuckOfMoneyController>().pushNotificationObject = base.gameObject;
		popup.GetComponent<LuckOfMoneyController>().resource = cost;
		popup.GetComponent<LuckOfMoneyController>().updateData();
	}

	private void Start()
	{
		// Maps the saved sound setting onto NGUI's global volume: 1 for on, 0 for off.
		if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			NGUITools.soundVolume = 1f;
		}
		else
		{
			NGUITools.soundVolume = 0f;
		}
		GameSetting.GetInstance().checkTime();
		Screen.lockCursor = false;
		Screen.showCursor = true;
		bool firstLoad = true;
		// notShowAdThisSession is cleared right after it is read, so fromFirstLoadObject is shown
		// only on the first map entry after the flag was set.
		if (GameSetting.GetInstance().notShowAdThisSession)
		{
			firstLoad = true;
			fromFirstLoadObject.SetActive(true);
		}
		else
		{
			firstLoad = false;
		}
		GameSetting.GetInstance().notShowAdThisSession = false;
		// These buttons start hidden, and only the post-tutorial branch brings back the daily task
		// and online reward buttons.
		vungleButton.SetActive(false);
		vungleGold.SetActive(false);
		specialOffBtn.SetActive(false);
		dailyTaskBtn.SetActive(false);
		onlineRewardBtn.SetActive(false);
		// Tutorial state above 48, or the TutorialOver preference set to 1, shows the full map. A
		// state of 15 or less shows only tutorial mission 0, and 16 to 48 shows only tutorial
		// mission 1.
		if (GameSetting.GetInstance().playerConfiguration.tutorialsState > 48 || PlayerPrefs.GetInt("TutorialOver", 0) == 1)
		{
			GenerateStory();
			if (!GameSetting.GetInstance().dailyTaskController.isAllCollect())
			{
				dailyTaskBtn.SetActive(true);
			}
			onlineRewardBtn.SetActive(true);
			if (GameSetting.GetInstance().dailyTaskController.hasCompletedMissionButNotGetReward())
			{
				// The scale tween pulses the daily task button while a finished task's reward is
				// still unclaimed.
				dailyTaskBtn.GetComponent<TweenScale>().enabled = true;
			}
			else
			{
				dailyTaskBtn.GetComponent<TweenScale>().enabled = false;
			}
			if (CountdownTimer.IsEnd())
			{
				onlineRewardBtn.GetComponent<TweenRotation>().enabled = true;
			}
			else
			{
				onlineRewardBtn.transform.localRotation = Quaternion.identity;
				onlineRewardBtn.GetComponent<TweenRotation>().enabled = false;
			}
		}
		else if (GameSetting.GetInstance().playerConfiguration.tutorialsState <= 15)
		{
			firstLoad = false;
			GameObject tutorialButton = null;
			tutorialButton = UnityEngine.Object.Instantiate(killAllMapButton) as GameObject;
			tutorialButton.name = "Tutorials_Story_0";
			tutorialButton.transform.parent = mapButtonPanel;
			tutorialButton.transform.localScale = new Vector3(1f, 1f, 1f);
			tutorialButton.transform.localRotation = Quaternion.identity;
			tutorialButton.transform.localPosition = new Vector3(0f, 0f, -1f);
			tutorialButton.GetComponent<MapButton>().missionIndex = 0;
		}
		else
		{
			firstLoad = false;
			GameObject tutorialButton = null;
			tutorialButton = UnityEngine.Object.Instantiate(killAllMapButton) as GameObject;
			tutorialButton.name = "Tutorials_Story_1";
			tutorialButton.transform.parent = mapButtonPanel;
			tutorialButton.transform.localScale = new Vector3(1f, 1f, 1f);
			tutorialButton.transform.localRotation = Quaternion.identity;
			tutorialButton.transform.localPosition = new Vector3(0f, 0f, -1f);
			tutorialButton.GetComponent<MapButton>().missionIndex = 1;
		}
		// A UserWeapon left in transmitObject by another scene is shown once and then cleared, so
		// it does not show again on the next map entry.
		if (LevelController.GetInstance().transmitObject != null && LevelController.GetInstance().transmitObject is UserWeapon)
		{
			newWeaponNotification.gameEntry = this;
			newWeaponNotification.setWeaponInfo((UserWeapon)LevelController.GetInstance().transmitObject);
			newWeaponNotification.gameObject.SetActive(true);
			LevelController.GetInstance().transmitObject = null;
			firstLoad = false;
		}
		else
		{
			bool popupShown = false;
			if (!firstLoad)
			{
			}
			if (!popupShown && GameSetting.GetInstance().needPopupSpecialOff)
			{
			}
		}
		if (GameSetting.GetInstance().hasNewWeapon())
		{
			newSprite.gameObject.SetActive(true);
		}
		else
		{
			newSprite.gameObject.SetActive(false);
		}
		if (GameSetting.GetInstance().playerConfiguration.freeSpinCount > 0)
		{
			spinnerNewSignObject.SetActive(true);
		}
		else
		{
			spinnerNewSignObject.SetActive(false);
		}
		// The general gift check runs only when no fail offer was shown, so at most one of the two
		// opens in this Start.
		bool failOfferShown = checkFailRecommend();
		if (!failOfferShown)
		{
			checkOfferGift();
		}
		CheckGiftBtnShow();
	}

	private void OnDestroy()
	{
	}

	private void CheckGiftBtnShow()
	{
	}

	public void tryEquipAutomatic(WeaponConfiguration.ShopItem item)
	{
		GameSetting.GetInstance().tryEquipCharacter(item);
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape saves the settings but does not leave the screen.
			GameSetting.GetInstance().save();
		}
		if (startOpenTimer)
		{
			giftOpenTimer += Time.deltaTime;
			if (giftOpenTimer >= OpenTrigger)
			{
				giftOpenTimer = 0f;
				startOpenTimer = false;
				OpenGiftDialog();
			}
		}
		// Checked every frame, so the reward button starts spinning as soon as the countdown ends.
		// It is snapped back upright while the countdown is still running.
		if (CountdownTimer.IsEnd())
		{
			onlineRewardBtn.GetComponent<TweenRotation>().enabled = true;
		}
		else
		{
			onlineRewardBtn.transform.localRotation = Quaternion.identity;
			onlineRewardBtn.GetComponent<TweenRotation>().enabled = false;
		}
	}

	public void updateData()
	{
		// Does nothing before the tutorial is over. Unlike Start, it also hides the daily task
		// button once every reward is collected, and resets the button's scale when the tween
		// stops.
		if (GameSetting.GetInstance().playerConfiguration.tutorialsState > 48 || PlayerPrefs.GetInt("TutorialOver", 0) == 1)
		{
			specialOffBtn.SetActive(false);
			if (!GameSetting.GetInstance().dailyTaskController.isAllCollect())
			{
				dailyTaskBtn.SetActive(true);
			}
			else
			{
				dailyTaskBtn.SetActive(false);
			}
			onlineRewardBtn.SetActive(true);
			if (GameSetting.GetInstance().dailyTaskController.hasCompletedMissionButNotGetReward())
			{
				dailyTaskBtn.GetComponent<TweenScale>().enabled = true;
			}
			else
			{
				dailyTaskBtn.GetComponent<TweenScale>().enabled = false;
				dailyTaskBtn.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			if (CountdownTimer.IsEnd())
			{
				onlineRewardBtn.GetComponent<TweenRotation>().enabled = true;
			}
			else
			{
				onlineRewardBtn.transform.localRotation = Quaternion.identity;
				onlineRewardBtn.GetComponent<TweenRotation>().enabled = false;
			}
			topBarLogic.updateUserInfo();
		}
	}

	public void updateTopBar()
	{
		topBarLogic.updateUserInfo();
	}

	private void OnApplicationQuit()
	{
	}
}
