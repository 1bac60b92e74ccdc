/*
 * A briefing popup for one mission. UpdateUI fills in the description, the recommended weapon, the
 * reward slots and the difficulty icons from mission. OnStart either loads the mission's scene
 * through the loading screen or hands the mission to curGameEntry's weapon offer for hard levels.
 * mission and curGameEntry must be set before these are called. Start clears
 * isLevelHardOfferWeapon when the popup opens.
 */
using UnityEngine;

public class MissionInfoController : MonoBehaviour {

    public GameEntry curGameEntry;
    public StaticMissionContent.Mission mission;
    public UILabel missionDescription;
    public UISprite recommendWeaponSprite;
    public GameObject[] rewardSlotObjects;
    public UISprite[] rewardSlotSprites;
	public UILabel[] rewardSlotLabels;
	public UISprite[] difficultySprites;
	public GameObject recommendObj;
    // Use this for initialization
	void Start () 
	{
		GameSetting.GetInstance().isLevelHardOfferWeapon = false;
    }
	
	// Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
        {
            OnClose();
        }
    }

    public void OnClose()
    {
        Destroy(gameObject);
    }

    public void OnGotoRecomendWeapon()
    {
        UserWeapon weapon = null;
        // An id of length 0 or 1 counts as no recommendation, so a weapon is looked up only for
        // longer ids.
        if(mission.recommendWeapon != null && mission.recommendWeapon.Length > 1)
        {
            weapon = GameSetting.GetInstance().weaponWithId(mission.recommendWeapon);
        }
        if (weapon != null)
        {
            // The weapon reaches the weapon scene through transmitObject. If no weapon matches the
            // id, the button does nothing.
            LevelController.GetInstance().transmitObject = weapon;
            LevelController.GetInstance().loadLevel("weapon");
        }
    }

    public void UpdateUI()
    {
        if (mission != null)
        {
            missionDescription.text = WordManager.Trim(mission.missionDescription);
            UserWeapon weapon = null;
            if (mission.recommendWeapon != null && mission.recommendWeapon.Length > 1)
            {
                weapon = GameSetting.GetInstance().weaponWithId(mission.recommendWeapon);
            }
            // The recommendation area is hidden when no weapon is found for the id.
            if (weapon != null)
            {
                recommendWeaponSprite.spriteName = weapon.name;
                recommendObj.SetActive(true);
            }
            else
            {
                recommendObj.SetActive(false);
            }
            
            // Rewards fill the slots in the order cash, gold, item, packed from slot 0 with no
            // gaps. For example, a mission with no cash, some gold and an item uses slots 0 and 1
            // and hides the rest.
            int slotIndex = 0;
            if(mission.cash > 0)
            {
                rewardSlotObjects[slotIndex].SetActive(true);
                rewardSlotSprites[slotIndex].spriteName = "cash";
                rewardSlotLabels[slotIndex].text = mission.cash.ToString();
                slotIndex++;
            }

            if (mission.gold > 0)
            {
                rewardSlotObjects[slotIndex].SetActive(true);
                rewardSlotSprites[slotIndex].spriteName = "gold";
                rewardSlotLabels[slotIndex].text = mission.gold.ToString();
                slotIndex++;
            }

            // reward_item_id must not be null here. The id is compared against seven consumables
            // in weaponConfiguration. The last match wins, and an id that matches none shows no
            // item slot.
            if (mission.reward_item_id.Length > 0)
            {
                string itemId = mission.reward_item_id;
                WeaponConfiguration.ShopItem item = null;
                if (itemId == GameSetting.GetInstance().weaponConfiguration.normalGrenade.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.normalGrenade;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.highGrenade.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.highGrenade;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.burnGrenade.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.burnGrenade;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.healthRecover.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.healthRecover;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.timeFreeze.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.timeFreeze;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.headLargen.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.headLargen;
                }
                if (itemId == GameSetting.GetInstance().weaponConfiguration.zombieAttractTarget.id)
                {
                    item = GameSetting.GetInstance().weaponConfiguration.zombieAttractTarget;
                }
                if (item != null)
                {
                    // When all three rewards are present, rewardSlotObjects needs at least three
                    // entries, and the sprite and label arrays must line up with it index by
                    // index.
                    rewardSlotObjects[slotIndex].SetActive(true);
                    rewardSlotSprites[slotIndex].spriteName = item.altasName;
                    rewardSlotLabels[slotIndex].text = mission.reward_item_num.ToString();
                    slotIndex++;
                }
            }
            // Leftover slots, including any filled by an earlier UpdateUI call, are hidden.
            for (int i = slotIndex; i < rewardSlotObjects.Length; i++)
            {
                rewardSlotObjects[i].SetActive(false);
            }
            // Difficulty shows as filled icons. With difficulty 2 and five sprites, indices 0 and
            // 1 get the red sprite and 2 to 4 get the gray one.
            for (int i = 0; i < difficultySprites.Length; i++)
            {
                if (i < mission.difficulty)
                {
                    difficultySprites[i].spriteName = "missionDifficultyGrayRed";
                }
                else
                {
                    difficultySprites[i].spriteName = "missionDifficultyGray";
                }
            }
        }
    }


    public void OnStart()
    {
        // After the tutorials, a mission of difficulty 3 or more goes to OnLevelHardOfferWeapon.
        // If that returns true, the mission is kept in GameSetting.nextMission and the offer flag
        // is set instead of loading. Because of short-circuiting, the offer is asked only for hard
        // missions.
        if (GameSetting.GetInstance().isTutorialsOver && mission.difficulty >= 3
            && curGameEntry.OnLevelHardOfferWeapon())
        {
            GameSetting.nextMission = mission;
            GameSetting.GetInstance().isLevelHardOfferWeapon = true;
        }
        else
        {
            // Otherwise the mission is passed through LevelController.nextMission and its scene
            // loads behind the loading screen.
            LevelController.nextMission = mission;
            LevelController.GetInstance().loadLevelWithLoadingScen(mission.scen);
        }
    }
}
