/*
 * GetInstance builds the one instance on first use, and refreshGameSetting fills it: the weapon
 * table from JSON, the words, the missions, then the stored save or a fresh one built from those
 * tables. Purchases test the wallet with Resource.IsLess before subtracting, so a failed buy
 * changes nothing. Rewards and slot unlocks change playerConfiguration in place. Most changes end
 * in save, which writes the whole configuration back. addCash, addGold, addPackItem and
 * checkSpinnerTime change it only in memory, so their callers save later. Lookups scan the
 * configuration arrays in order and return the first match, or null for an unknown id.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// The game's singleton: the player's save (PlayerConfiguration as JSON in PlayerPrefs) and the
// tables read from Resources, with the wallet, pack, equipment and mission progress that the
// scripts change through it.
public class GameSetting
{
    public const string RES_TEXT_ZOMBIE_MISSION = "zombieMission";
    public const string RES_TEXT_WORD_CN = "words";
    private const string RES_TEXT_WEAPON_CONFIGURATION = "weaponConfiguration";
    /// <summary>
    /// PlayerPrefs key of the JSON save; save and reset overwrite it and refreshGameSetting reads
    /// it.
    /// </summary>
    private const string SAVE_KEY = "playerConfiguration";
    /// <summary>
    /// Number of tips read, from the word keys tips1 through tips5.
    /// </summary>
    private const int TIPS_COUNT = 5;

    public enum BANK_SOURCE
    {
        TOPBAR,
        BOTTOMPANEL,
        MAP
    }

    /// <summary>
    /// Real time since startup at the first GetInstance call.
    /// </summary>
    public static float firstLoadTime;
    public static StaticMissionContent.Mission nextMission;
    private static GameSetting instance;

    public PlayerConfiguration playerConfiguration;
    public WeaponConfiguration weaponConfiguration;
    public StaticMissionContent staticMissionContent;
    public WordManager wordManager;
    public DailyTaskController dailyTaskController;
    public LevelupAwardConfiguration levelupAwardConfiguration;
    public string[] tips;
    // Map places for mission buttons that have no saved place.
    public Vector2[] list_missionPos = {
        new Vector2(-320f, 140f), new Vector2(-60f, -150f), new Vector2(200f, 170f),
        new Vector2(350f, -90f), new Vector2(-380f, -170f), new Vector2(90f, 20f)
    };
    public BANK_SOURCE bankSource;
    /// <summary>
    /// When true, OnPaySuccess adds each payment's cutOffRate bonus.
    /// </summary>
    public bool isCutOff;
    public bool needPopupSpecialOff = true;
    public bool notShowAdThisSession = true;
    public bool isLevelHardOfferWeapon;
    public int failTimes;
    /// <summary>
    /// Read from PlayerPrefs by refreshGameSetting; empty when never stored.
    /// </summary>
    public string failOfferGift;

    public static GameSetting GetInstance()
    {
        // Stamped before the tables load, so firstLoadTime marks the start of loading.
        if (instance == null) {
            instance = new GameSetting();
            firstLoadTime = Time.realtimeSinceStartup;
            instance.refreshGameSetting();
        }
        return instance;
    }

    public bool isTutorialsOver {
        get {
            // Tutorial state above 48, or the TutorialOver flag in PlayerPrefs set to 1, counts as
            // finished; a new save starts at state 1.
            return playerConfiguration.tutorialsState > 48 || PlayerPrefs.GetInt("TutorialOver", 0) == 1;
        }
    }

    // One for every five completed missions.
    public int completecntbyMpFive {
        get {
            // Integer division: 14 completed missions give 2.
            return playerConfiguration.completeMissionsCount / 5;
        }
    }

    public UserWeapon mainWeapon {
        get {
            // Each read returns a new UserWeapon, or null when the slot's id matches no weapon, as
            // with an empty id.
            return weaponWithId(playerConfiguration.leftWeapon.itemId);
        }
        set {
            // Clearing stores an empty id, which reads back as null; every set writes the save.
            playerConfiguration.leftWeapon.itemId = value == null ? "" : value.id;
            save();
        }
    }

    public UserWeapon secondWeapon {
        get {
            // A new save leaves this slot empty, so it reads null until a weapon is set, and
            // PlayerWeapons then holds only the main weapon.
            return weaponWithId(playerConfiguration.rightWeapon.itemId);
        }
        set {
            playerConfiguration.rightWeapon.itemId = value == null ? "" : value.id;
            save();
        }
    }

    // Reads the tables and the save again (a new save when there is none).
    public void refreshGameSetting()
    {
        // The weapon table must load before the save, because newSave reads its first weapon and
        // its item ids.
        TextAsset text = Resources.Load(RES_TEXT_WEAPON_CONFIGURATION, typeof(TextAsset)) as TextAsset;
        weaponConfiguration = JsonMapper.ToObject<WeaponConfiguration>(text.text);
        wordManager = new WordManager();
        // Missions must exist before newSave, which sizes missionPrecess from them.
        staticMissionContent = new StaticMissionContent(this);
        failOfferGift = PlayerPrefs.GetString("fail_offer_gift_name", "");
        string saved = PlayerPrefs.GetString(SAVE_KEY, "");
        // An empty or missing save string means a first run, which gets newSave's defaults; they
        // are not written until something calls save.
        playerConfiguration = saved.Length > 0 ? JsonMapper.ToObject<PlayerConfiguration>(saved) : newSave();
        levelupAwardConfiguration = new LevelupAwardConfiguration();
        dailyTaskController = new DailyTaskController(this);
        tips = new string[TIPS_COUNT];
        // The i + 1 makes the keys run from tips1 to tips5.
        for (int i = 0; i < TIPS_COUNT; i++) {
            tips[i] = wordManager.GetWord("tips" + (i + 1));
        }
    }

    public void reset()
    {
        // Drops all stored progress and writes the defaults at once.
        playerConfiguration = newSave();
        save();
    }

    public void save()
    {
        // The whole configuration is serialized each time, and PlayerPrefs.Save flushes it to
        // storage.
        PlayerPrefs.SetString(SAVE_KEY, JsonMapper.ToJson(playerConfiguration));
        PlayerPrefs.Save();
    }

    // The first weapon of the configuration is the one a new player owns and holds.
    private PlayerConfiguration newSave()
    {
        // The ammo of its first property entry sets the starting rounds: a clip of 30 gives 150,
        // five clips.
        WeaponConfiguration.Weapon first = weaponConfiguration.weapons[0];
        PlayerConfiguration p = new PlayerConfiguration();
        // Starting wallet: 20 gold and 3000 cash.
        p.resource = new Resource(20, 3000);
        p.pack = new UserPack();
        p.pack.pack = new UserPack.PackItem[] {
            new UserPack.PackItem(first.id, 5 * first.property[0].ammo, 0),
            new UserPack.PackItem(weaponConfiguration.normalGrenade.id, 3, 0),
            new UserPack.PackItem(weaponConfiguration.healthRecover.id, 1, 0)
        };
        // One completion flag per mission in table order, all false.
        p.missionPrecess = new bool[staticMissionContent.missions.Length];
        p.missionInfoList = new PlayerConfiguration.MissionInfo[0];
        p.tutorialsState = 1;
        p.isSoundOn = true;
        p.isMusicOn = true;
        p.sensitivity = 0.5f;
        // A stamp of "0" ticks makes the first spinner check see a new day.
        p.lastCheckSpinnerTime = "0";
        p.lastChekDailyTaskTime = "0";
        p.dailyTasks = new PlayerConfiguration.DailyTask[10];
        for (int i = 0; i < 10; i++) {
            p.dailyTasks[i] = new PlayerConfiguration.DailyTask();
        }
        p.meetZombieTypes = new string[0];
        p.shouldShowSwitchBtnHelper = true;
        // Arguments are item id, unlockState, then unlock price in gold and cash: the main slot is
        // open with the starter weapon, and the second slot is locked behind 15 gold.
        p.leftWeapon = slot(first.id, 1, 0, 0);
        p.rightWeapon = slot("", 0, 15, 0);
        // Glove and bullet proof slots start open and empty.
        p.glove = slot("", 1, 0, 0);
        p.bulletProof = slot("", 1, 0, 0);
        // Two open slots hold the grenade and the health item; the third unlocks for 5000 cash and
        // the fourth for 20 gold.
        p.itemSlots = new PlayerConfiguration.EquipSlot[] {
            slot(weaponConfiguration.normalGrenade.id, 1, 0, 0),
            slot(weaponConfiguration.healthRecover.id, 1, 0, 0),
            slot("", 0, 0, 5000),
            slot("", 0, 20, 0)
        };
        return p;
    }

    private static PlayerConfiguration.EquipSlot slot(string itemId, int unlockState, int gold, int cash)
    {
        PlayerConfiguration.EquipSlot s = new PlayerConfiguration.EquipSlot();
        s.itemId = itemId;
        s.unlockState = unlockState;
        s.resource = new Resource(gold, cash);
        return s;
    }

    // The daily tasks' day change.
    public void checkTime()
    {
        dailyTaskController.checkTime();
    }

    // On a new day the spinner's wheel is dropped, so the spinner deals a new one.
    public void checkSpinnerTime()
    {
        // Day numbers come from local DateTime ticks. The "0" of a new save is day 0, so the first
        // call always drops the wheel; a stamp from yesterday evening and a call this morning
        // differ by one.
        long before = long.Parse(playerConfiguration.lastCheckSpinnerTime) / TimeSpan.TicksPerDay;
        long now = DateTime.Now.Ticks / TimeSpan.TicksPerDay;
        // The stamp changes on every call but is not saved here.
        playerConfiguration.lastCheckSpinnerTime = DateTime.Now.Ticks.ToString();
        if (now > before) {
            playerConfiguration.spinnerItemList = null;
        }
    }

    public void addCash(int cash)
    {
        // Changes the wallet without saving; the caller saves.
        playerConfiguration.resource += new Resource(0, cash);
    }

    public void addGold(int gold)
    {
        playerConfiguration.resource += new Resource(gold, 0);
    }

    /// <summary>
    /// Adds both currencies and writes the save.
    /// </summary>
    public void addResource(Resource r)
    {
        playerConfiguration.resource += r;
        save();
    }

    /// <summary>
    /// Credits a bought bundle the same way addResource does.
    /// </summary>
    public void purchaseResource(Resource r)
    {
        addResource(r);
    }

    public void purchaseSingleResource(Resource r)
    {
        addResource(r);
    }

    // A real-money purchase whose goods the caller grants.
    public void purchaseOther()
    {
        save();
    }

    // Credits the bank or special-offer payment with this sku (with its sale bonus during a sale).
    public void OnPaySuccess(string sku)
    {
        // Bank payments and special offers are searched together. Every entry with a matching sku
        // is credited, and an unknown sku credits nothing.
        List<WeaponConfiguration.Payment> all = new List<WeaponConfiguration.Payment>(weaponConfiguration.payments);
        all.AddRange(weaponConfiguration.specialOffPayments);
        foreach (WeaponConfiguration.Payment p in all) {
            if (p.sku == sku) {
                // With isCutOff the bundle is scaled by 1 + cutOffRate: a rate of 1 turns 100 cash
                // into 200.
                purchaseResource(isCutOff ? p.resource * (1 + p.cutOffRate) : p.resource);
            }
        }
    }

    public UserPack.PackItem GetPackItem(string id)
    {
        // The first entry with the id wins; null when the pack lacks it.
        foreach (UserPack.PackItem item in playerConfiguration.pack.pack) {
            if (item.id == id) {
                return item;
            }
        }
        return null;
    }

    public int getPackItemNum(string id)
    {
        UserPack.PackItem item = GetPackItem(id);
        // A missing item counts as 0.
        return item == null ? 0 : item.num;
    }

    public void addPackItem(UserPack.PackItem item)
    {
        // The pack is an array, so it is copied to a list, grown and copied back. There is no
        // check for an entry with the same id, and no save.
        List<UserPack.PackItem> items = new List<UserPack.PackItem>(playerConfiguration.pack.pack);
        items.Add(item);
        playerConfiguration.pack.pack = items.ToArray();
    }

    // Adds num of the item to the pack for free; a null item (an award without one) adds nothing.
    public void rewardItems(WeaponConfiguration.ShopItem item, int num)
    {
        if (item == null) {
            return;
        }
        // An existing entry is changed in place, so this path never adds a second entry for one
        // id.
        UserPack.PackItem packItem = GetPackItem(item.id);
        if (packItem == null) {
            addPackItem(new UserPack.PackItem(item.id, num, 0));
        } else {
            packItem.num += num;
        }
        save();
    }

    // Pays num times the item's price and adds them; false, and nothing taken, when the wallet is short.
    public bool buyItems(WeaponConfiguration.ShopItem item, int num)
    {
        // The price scales with the count: 10 gold each times 3 is 30 gold, and a count of 0 costs
        // nothing.
        Resource price = item.resource * num;
        // Being short in either currency fails, for example enough cash but too little gold.
        if (Resource.IsLess(playerConfiguration.resource, price)) {
            return false;
        }
        playerConfiguration.resource -= price;
        // rewardItems writes the save, which also stores the reduced wallet.
        rewardItems(item, num);
        return true;
    }

    public bool buyCharacter(WeaponConfiguration.ShopItem item)
    {
        return buyItems(item, 1);
    }

    // Puts a glove or a bullet proof on; other items are not worn.
    public void tryEquipCharacter(WeaponConfiguration.ShopItem item)
    {
        // Both checks run; an item of neither type leads only to a save.
        if (item is WeaponConfiguration.Glove) {
            playerConfiguration.glove.itemId = item.id;
        }
        if (item is WeaponConfiguration.BulletProof) {
            playerConfiguration.bulletProof.itemId = item.id;
        }
        save();
    }

    public bool unlockSlot(PlayerConfiguration.EquipSlot slot)
    {
        // Compares the wallet with the slot's own unlock price; the slot passed in is changed in
        // place and saved.
        if (Resource.IsLess(playerConfiguration.resource, slot.resource)) {
            return false;
        }
        playerConfiguration.resource -= slot.resource;
        slot.unlockState = 1;
        save();
        return true;
    }

    public WeaponConfiguration.ShopItem GetItemWithId(string id)
    {
        // Gathers the gear and the single consumables on each call. Weapons are not included, so a
        // weapon id returns null.
        List<WeaponConfiguration.ShopItem> items = new List<WeaponConfiguration.ShopItem>();
        items.AddRange(weaponConfiguration.bulletProofs);
        items.AddRange(weaponConfiguration.gloves);
        items.Add(weaponConfiguration.goldenClip);
        items.Add(weaponConfiguration.goldenBullet);
        items.Add(weaponConfiguration.normalGrenade);
        items.Add(weaponConfiguration.highGrenade);
        items.Add(weaponConfiguration.burnGrenade);
        items.Add(weaponConfiguration.healthRecover);
        items.Add(weaponConfiguration.timeFreeze);
        items.Add(weaponConfiguration.headLargen);
        items.Add(weaponConfiguration.zombieAttractTarget);
        foreach (WeaponConfiguration.ShopItem item in items) {
            if (item.id == id) {
                return item;
            }
        }
        return null;
    }

    public WeaponConfiguration.Glove gloveWithId(string id)
    {
        foreach (WeaponConfiguration.Glove glove in weaponConfiguration.gloves) {
            if (glove.id == id) {
                return glove;
            }
        }
        return null;
    }

    public UserWeapon weaponWithId(string id)
    {
        foreach (WeaponConfiguration.Weapon weapon in weaponConfiguration.weapons) {
            if (weapon.id == id) {
                // Wraps the table entry and this setting in a new UserWeapon on every call.
                return new UserWeapon(weapon, this);
            }
        }
        return null;
    }

    // True while a weapon the player's level allows is not bought yet.
    public bool hasNewWeapon()
    {
        foreach (WeaponConfiguration.Weapon weapon in weaponConfiguration.weapons) {
            UserWeapon w = new UserWeapon(weapon, this);
            // One such weapon is enough; a weapon still locked at the player's level does not
            // count.
            if (!w.hasWeapon() && !w.isLocked) {
                return true;
            }
        }
        return false;
    }

    // A weapon not owned yet that a level above fromLevel, up to toLevel, unlocks; or null.
    public UserWeapon checkNewWeapon(int fromLevel, int toLevel)
    {
        foreach (WeaponConfiguration.Weapon weapon in weaponConfiguration.weapons) {
            UserWeapon w = new UserWeapon(weapon, this);
            // The level range excludes fromLevel and includes toLevel: going from 4 to 6 finds a
            // weapon unlocked at 5 or 6, the first in table order.
            if (!w.hasWeapon() && w.unlockLevel > fromLevel && w.unlockLevel <= toLevel) {
                return w;
            }
        }
        return null;
    }

    public void completeMission(StaticMissionContent.Mission mission)
    {
        // Found with Array.IndexOf. A mission that is not found marks no flag but still raises the
        // count, records the daily task and saves.
        int index = Array.IndexOf(staticMissionContent.missions, mission);
        if (index >= 0) {
            playerConfiguration.missionPrecess[index] = true;
        }
        playerConfiguration.completeMissionsCount++;
        dailyTaskController.addTaskRecord(DailyTaskController.Type.COMPLETEMISSION);
        save();
    }
}
