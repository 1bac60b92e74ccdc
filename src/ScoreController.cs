/*
 * Drives the end-of-mission score screen. Start takes the MissionReward passed through
 * LevelController.transmitObject, or builds one from the test fields. startInit then applies the
 * outcome to GameSetting (resources, items, experience, mission completion, daily tasks and save)
 * and moves the UI rows off-screen. Start next launches coroutines that slide each row back and
 * start its counter, in a staggered order. downAnimation runs last; it counts up the gold and cash
 * totals and either opens the level-up award or sets canClose, which gates OnClose.
 */
using UnityEngine;
using System.Collections;

public class ScoreController : MonoBehaviour {

	public UILabel missionTime;
	public UILabel kills;
	public UILabel headshots;
	public UISlider xpBar;

	public GameObject missionTimeGameObject;
	public GameObject killsGameObject;
	public GameObject headshotsGameObject;
	public GameObject xpGameObject;
    public GameObject touchToContinueSprite;
    public UIRoot root;
    public GameObject downObject;
    public GameObject dividerObject;


    public UILabel levelSprite;

	/// <summary>
	/// The mission outcome read in Start. startInit overwrites its exp with the mission's own exp,
	/// or with zero at rank D, before it is added to the player.
	/// </summary>
	private MissionReward reward;

    /// <summary>
    /// Fallback values that Start uses only when transmitObject is not a MissionReward.
    /// </summary>
    public int testExp = 200;
    public int testMissionTime = 100;
    public int testKills = 20;
    public int testHeadshots = 10;
    public float testOriginalXpRate = 0.3f;
    public float testAddedXpRate = 0.3f;

    /// <summary>
    /// Level progress after the mission's experience is added. Together with level and
    /// originalLevel, it sets the XP bar's end value in moveXp.
    /// </summary>
    private float XPRate;

    /// <summary>
    /// Layout positions that startInit records before it moves the rows off-screen. The move
    /// coroutines tween the rows back to these points.
    /// </summary>
    private Vector3 xpGameObjectPosition;
    private Vector3 downObjectPosition;
    private Resource totalResource;

    private Vector3 killsGameObjectPosition;

    private Resource headshotAddResource;

    private Vector3 headshotsGameObjectPosition;

  

    private int level;

    private float originalXPRate;
    private int originalLevel;

    private Vector3 missionTimeGameObjectPosition;
    private Resource zombieKillAddResource;

    /// <summary>
    /// Set true by downAnimation when no level-up notification opens, and otherwise by
    /// OnLevelupClosed.
    /// </summary>
    public bool canClose = false;

    public UISprite missionSuccessOrFailSprite;
    private bool hasLevelup=false;

    public ScoreSlotItem goldSlot;
    public ScoreSlotItem cashSlot;
    public ScoreSlotItem itemSlot;

    public UIGrid slotGrid;

    public AudioClip moveInClip;
    public AudioClip scoreClip;

    public AudioSource numAudioSource;

    public AudioClip levelUpClip;

    public GameObject levelUpNotificationObject;


    public GameObject gloveSignObject;
  
    /// <summary>
    /// Starts 2.5 s after Start, after all the rows have arrived. It raises the bottom panel and
    /// then counts each visible gold and cash slot from the mission share, which startInit set, to
    /// totalResource, which also holds the kill and headshot rewards.
    /// </summary>
    IEnumerator downAnimation()
    {
        yield return new WaitForSeconds(2.5f);
        dividerObject.SetActive(true);
        iTween.MoveTo(downObject, downObjectPosition, 0.3f);
        yield return new WaitForSeconds(0.3f);

        if (goldSlot.gameObject.activeSelf)
        {
            goldSlot.label.gameObject.GetComponent<WordCountAnimation>().endNum = totalResource.gold ;
            goldSlot.label.gameObject.GetComponent<WordCountAnimation>().startAnimation = true;
        }

        if (cashSlot.gameObject.activeSelf)
        {
            cashSlot.label.gameObject.GetComponent<WordCountAnimation>().endNum = totalResource.cash ;
            cashSlot.label.gameObject.GetComponent<WordCountAnimation>().startAnimation = true;
        }

        // The glove sign follows the equipped glove's id. An id other than the three listed keeps
        // whatever sprite the object already has.
        WeaponConfiguration.Glove glove = GameSetting.GetInstance().gloveWithId(GameSetting.GetInstance().playerConfiguration.glove.itemId);

        if (glove == null)
        {
            gloveSignObject.SetActive(false);
        }
        else
        {
            gloveSignObject.SetActive(true);
            if (glove.id == "400001")
            {
                gloveSignObject.GetComponent<UISprite>().spriteName = "glove30";
            }

            if (glove.id == "400002")
            {
                gloveSignObject.GetComponent<UISprite>().spriteName = "glove50";
            }

            if (glove.id == "400003")
            {
                gloveSignObject.GetComponent<UISprite>().spriteName = "glove100";
            }
        }

        touchToContinueSprite.SetActive(true);

        // Awards are indexed by originalLevel-1, clamped to 0. The notification only shows when
        // the table has an entry for it.
        if (hasLevelup && GameSetting.GetInstance().levelupAwardConfiguration.levelupAwards.Length >= originalLevel)
        {
            levelUpNotificationObject.gameObject.SetActive(true);

            int awardIndex = originalLevel-1;
            if (awardIndex < 0)
            {
                awardIndex = 0;
            }
            levelUpNotificationObject.GetComponent<LevelupController>().award = GameSetting.GetInstance().levelupAwardConfiguration.levelupAwards[awardIndex];

            levelUpNotificationObject.GetComponent<LevelupController>().scoreControllerGameObject = this.gameObject;

            levelUpNotificationObject.GetComponent<LevelupController>().updateData();

            // The award's item, gold and cash are granted when the notification opens, which is
            // after the save() call in startInit. canClose stays false on this branch until
            // OnLevelupClosed sets it.
            GameSetting.GetInstance().rewardItems(levelUpNotificationObject.GetComponent<LevelupController>().award.item, levelUpNotificationObject.GetComponent<LevelupController>().award.itemNum);
            GameSetting.GetInstance().addResource(new Resource(levelUpNotificationObject.GetComponent<LevelupController>().award.gold, levelUpNotificationObject.GetComponent<LevelupController>().award.cash));
            NGUITools.PlaySound(levelUpClip);
        }
        else
        {
            canClose = true;
        }


    }

    /// <summary>
    /// The four row coroutines start together in Start and differ only in their first wait: mission
    /// time at 0 s, kills at 0.6 s, headshots at 0.7 s and XP at 0.8 s. Each tweens its row in over
    /// 0.15 s and starts its counter 0.3 s later.
    /// </summary>
    IEnumerator moveHeadshots ()
    {
        yield return new WaitForSeconds(0.7f);
        iTween.MoveTo(headshotsGameObject, headshotsGameObjectPosition, 0.15f);
        NGUITools.PlaySound(moveInClip);
        yield return new WaitForSeconds(0.3f);
        headshots.GetComponent<WordCountAnimation>().startAnimation = true;
    }

    IEnumerator moveKills()
    {
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(killsGameObject, killsGameObjectPosition, 0.15f);
        NGUITools.PlaySound(moveInClip);
        yield return new WaitForSeconds(0.3f);
        kills.GetComponent<WordCountAnimation>().startAnimation = true;
    }

    IEnumerator moveMissionTime()
    {
        iTween.MoveTo(missionTimeGameObject, missionTimeGameObjectPosition, 0.15f);
        NGUITools.PlaySound(moveInClip);
        yield return new WaitForSeconds(0.3f);
        missionTime.GetComponent<WordCountAnimation>().startAnimation = true;
    }

    IEnumerator moveXp()
    {
        yield return new WaitForSeconds(0.8f);
        iTween.MoveTo(xpGameObject, xpGameObjectPosition, 0.15f);
        NGUITools.PlaySound(moveInClip);
        yield return new WaitForSeconds(0.3f);
        // The bar value runs across levels. Starting at 0.3 of level 4 and ending at 0.2 of level
        // 5 gives endValue 0.2 + 5 - 4 = 1.2.
        xpBar.GetComponent<SlideBarValueAnimation>().endValue = XPRate + level - originalLevel;
        // The duration is half the distance the bar travels, so going from 0.3 to 1.2 takes 0.45
        // s. The level label appears only after this wait.
        float xpBarTime = xpBar.GetComponent<SlideBarValueAnimation>().endValue - xpBar.GetComponent<SlideBarValueAnimation>().startValue;
        xpBarTime /= 2.0f;
        xpBar.GetComponent<SlideBarValueAnimation>().duration = xpBarTime;
        xpBar.GetComponent<SlideBarValueAnimation>().startAnimation = true;

        yield return new WaitForSeconds(xpBarTime);

        levelSprite.gameObject.SetActive(true);
    }
    /// <summary>
    /// call after touchToContinue pressed. return to main panel
    /// </summary>
    public void OnClose ()
    {
        // Both the touch-to-continue handler and Escape in Update reach this point. Nothing
        // happens until canClose is set.
        if (canClose)
        {
            Debug.Log("OnClose");
        
            LevelController.GetInstance().loadLevelWithClearAndLoadingScen("GamePanel");
        } 
    }

    public void OnLevelupClosed ()
    {
        canClose = true;
    }


	// Use this for initialization
	void Start () {
        // Any transmitObject that is null or not a MissionReward falls back to the test fields,
        // with success set and the first configured mission.
        reward = LevelController.GetInstance().transmitObject as MissionReward;
		if (reward == null) {
            reward = new MissionReward();
            reward.time = testMissionTime;
            reward.kills = testKills;
            reward.headshots = testHeadshots;
            reward.exp = testExp;
            reward.isSuccess = true;
            reward.lostHP = 0;
         
            reward.mission = GameSetting.GetInstance().staticMissionContent.missions[0];
		}

        // This call must come before the coroutines start. It records the target positions, moves
        // the rows off-screen and sets the counter end numbers that the animations use.
        startInit();

        StartCoroutine(moveMissionTime());
        StartCoroutine(moveKills());
        StartCoroutine(moveHeadshots());
        StartCoroutine(moveXp());

        StartCoroutine(wordAnimation());

        StartCoroutine(downAnimation());

        Screen.lockCursor = false;
        Screen.showCursor = true;
        GameSetting.GetInstance().playerConfiguration.shouldShowSwitchBtnHelper = false;

        CytarenSdk.Instance.ShowInterstitial();
	
	}

    /// <summary>
    /// Plays only the score sound, 2.3 s after Start. This is just before downAnimation's counters
    /// begin at 2.8 s.
    /// </summary>
    IEnumerator wordAnimation ()
    {
        yield return new WaitForSeconds(2.0f);
        yield return new WaitForSeconds(0.3f);
        NGUITools.PlaySound(scoreClip);
    }

    /// <summary>
    /// Applies the mission result to the player's persistent state and then sets up the screen.
    /// Every grant made here comes before the save() call near the end. The item reward and the
    /// level-up award in downAnimation come after it.
    /// </summary>
    void startInit ()
    {
		
        // Experience always comes from the mission definition, not from what the reward carried
        // in. Rank D sets it to zero and also adds one to failTimes.
        reward.exp = reward.mission.exp;


        if (reward.rank == MissionReward.Rank.D)
        {
            reward.exp = (int)(reward.mission.exp * 0.0f);
            GameSetting.GetInstance().failTimes += 1;
        }

        ThirdPartUtil.CountlyEvent("MISSION", reward.mission.missionName,reward.rank.ToString());

        Debug.Log("ThirdPartUtil.CountlyEvent:" + reward.mission.missionName + " " + reward.rank.ToString());

        // The mission's own gold and cash, scaled by rank: S 1.5, A 1.2, B 1.1, C 1.0, D 0.
        Resource missionResouce = new Resource (reward.mission.gold , reward.mission.cash);


        if(reward.rank == MissionReward.Rank.S)
        {

            missionResouce *= 1.5f;
            
            //add dailyTask
            GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.GETS);
        }
        else if (reward.rank == MissionReward.Rank.A)
        {
             missionResouce *= 1.2f;
        }
        else if (reward.rank == MissionReward.Rank.B)
        {
            missionResouce *= 1.1f;
        }
        else if (reward.rank == MissionReward.Rank.C)
        {
            missionResouce *= 1.0f;
        }
        else if (reward.rank == MissionReward.Rank.D)
        {
            missionResouce *= 0.0f;
        }


        // The protect-mission daily task counts only on success, whatever the rank.
        if(reward .isSuccess && reward.mission .type =="protect")
        {
            GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.COMPELETE_PROTECT_MISSION);
        }


        //update star mission progress;
        if (reward.isSuccess)
        {	
            GameSetting.GetInstance().completeMission(reward.mission);
        }

        // Only missionResouce is added to the player's resource below. The kill and headshot parts
        // enter totalResource, which drives only the displayed counters.
        this.zombieKillAddResource = reward.resource;
        this.headshotAddResource = new Resource (0, reward.headshotCash);

        Debug.Log("missionResouce:" + missionResouce.gold + "head:" + headshotAddResource.gold + " zombieKillAddResource:" + zombieKillAddResource.gold);

        totalResource = missionResouce + zombieKillAddResource + headshotAddResource;//mission complete reward			
		GameSetting.GetInstance().playerConfiguration.resource += missionResouce;
        // A slot is hidden when its total is not positive. A visible slot counts from the mission
        // share up to the total in downAnimation.
        if (totalResource.cash > 0)
        {
            cashSlot.label.GetComponent<WordCountAnimation>().startNum = missionResouce.cash;
        }
        else
        {
            cashSlot.gameObject.SetActive(false);
        }

        if (totalResource.gold > 0)
        {
            goldSlot.label.GetComponent<WordCountAnimation>().startNum = missionResouce.gold;
        }
        else
        {
            goldSlot.gameObject.SetActive(false);
        }

        slotGrid.Reposition();

        // The item reward is skipped at rank D or when the mission has no item. Otherwise it is
        // granted at once and shown with the item's atlas sprite.
        if (reward.mission.reward_item_num > 0 && reward.rank != MissionReward.Rank.D)
        {
            itemSlot.label.text = reward.mission.reward_item_num.ToString();

            WeaponConfiguration.ShopItem item = GameSetting.GetInstance().GetItemWithId(reward.mission.reward_item_id);

            itemSlot.sprite.spriteName = item.altasName;
            itemSlot.sprite.MakePixelPerfect();

            itemSlot.label.text = reward.mission.reward_item_num.ToString();

            GameSetting.GetInstance().rewardItems(item , reward.mission .reward_item_num);
        }
        else 
        {
            itemSlot.gameObject.SetActive(false);
        }

        if (reward.isSuccess)
        {
            missionSuccessOrFailSprite.spriteName = "score_mission_success";
        }
        else
        {
            missionSuccessOrFailSprite.spriteName = "score_mission_failed";
        }

        missionSuccessOrFailSprite.MakePixelPerfect();

        // Level and rate are read before and after adding experience. A higher level afterwards
        // marks a level-up and replaces transmitObject with the result of checkNewWeapon for those
        // levels.
        this.originalXPRate = GameSetting.GetInstance().playerConfiguration.GetLevelRate(); 
        this.originalLevel = GameSetting.GetInstance().playerConfiguration.GetLevel();

        GameSetting.GetInstance().playerConfiguration.experience += reward.exp;


        this.XPRate = GameSetting.GetInstance().playerConfiguration.GetLevelRate();
        this.level = GameSetting.GetInstance().playerConfiguration.GetLevel();

        if (this.originalLevel < this.level)
        {
            LevelController.GetInstance().transmitObject = GameSetting.GetInstance().checkNewWeapon(originalLevel, level);

            hasLevelup = true;
        }
        else
        {
            hasLevelup = false;
        }


        Debug.Log("originalXPRate:" + originalXPRate + " " + XPRate + " " + GameSetting.GetInstance().playerConfiguration.experience + " " + originalLevel);

        // Rows start left of the root's fixed width. For example, a fixed width of 1280 gives x =
        // -640 - 450 = -1090.
        float startXpos = -root.GetFixedWidth() / 2.0f - 450.0f;

        this.missionTimeGameObjectPosition = missionTimeGameObject.transform.position;
        this.killsGameObjectPosition = killsGameObject.transform.position;
        this.headshotsGameObjectPosition = headshotsGameObject.transform.position;
        this.xpGameObjectPosition = xpGameObject.transform.position;
        this.downObjectPosition = downObject.transform.position;
        // The bottom panel starts at the lower edge, half the manual height below centre, until
        // downAnimation tweens it back.
        downObject.transform.localPosition = new Vector3 (0.0f , -root.manualHeight/2 , 0.0f);

        // The bar and its animation both start at the old level's rate, so the animation begins
        // where the bar already shows.
        this.xpBar.sliderValue = originalXPRate;
        xpBar.GetComponent<SlideBarValueAnimation>().startValue = originalXPRate;
        this.levelSprite.gameObject.SetActive(false);
        this.levelSprite.text = "Lv." + this.level;

        //update progress
        GameSetting.GetInstance().save();

        missionTimeGameObject.transform.localPosition = new Vector3(startXpos, missionTimeGameObject.transform.localPosition.y, missionTimeGameObject.transform.localPosition.z);
        killsGameObject.transform.localPosition = new Vector3(startXpos, killsGameObject.transform.localPosition.y, killsGameObject.transform.localPosition.z);
        headshotsGameObject.transform.localPosition = new Vector3(startXpos, headshotsGameObject.transform.localPosition.y, headshotsGameObject.transform.localPosition.z);
        xpGameObject.transform.localPosition = new Vector3(startXpos, xpGameObject.transform.localPosition.y, xpGameObject.transform.localPosition.z);	

        missionTime.GetComponent<WordCountAnimation>().endNum = reward.time;
        kills.GetComponent<WordCountAnimation>().endNum = reward.kills;
        headshots.GetComponent<WordCountAnimation>().endNum = reward.headshots;



    }

	
	// Update is called once per frame
	void Update () {
        // Escape goes through OnClose, so it follows the same canClose gate as the
        // touch-to-continue button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnClose();
        }

		
	}
}
