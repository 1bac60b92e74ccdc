// The player's save: GameSetting keeps it as JSON in PlayerPrefs (GameSetting.newSave gives the defaults).
public class PlayerConfiguration
{
    private const int MAX_LEVEL = 50;

    public Resource resource;
    public UserPack pack;
    public int experience;
    public bool[] missionPrecess;
    public MissionInfo[] missionInfoList;
    public int completeMissionsCount;
    public int killZombieCount;
    public int deaths;
    public int shootHeadCount;
    public int tutorialsState;
    public bool isNotNewToScopeMode;
    public bool isSoundOn;
    public bool isMusicOn;
    public float sensitivity;
    public int freeSpinCount;
    public SpinnerItem[] spinnerItemList;
    public string lastCheckSpinnerTime;
    public DailyTask[] dailyTasks;
    public string lastChekDailyTaskTime;
    public string[] meetZombieTypes;
    public int oil;
    public bool shouldShowSwitchBtnHelper;
    public EquipSlot leftWeapon;
    public EquipSlot rightWeapon;
    public EquipSlot glove;
    public EquipSlot bulletProof;
    public EquipSlot[] itemSlots;

    // Level n needs 100*n experience to reach n+1, so level L starts at 50*L*(L-1).
    public int GetLevel()
    {
        int level = 1;
        while (level < MAX_LEVEL && experience >= 50 * (level + 1) * level) {
            level++;
        }
        return level;
    }

    // Progress from the current level to the next, 0..1 (1 at the top level).
    public float GetLevelRate()
    {
        int level = GetLevel();
        if (level >= MAX_LEVEL) {
            return 1f;
        }
        return (float)(experience - 50 * level * (level - 1)) / (100 * level);
    }

    public class DailyTask
    {
        public string name;
        public int process;
        public int goalProcess;
        public int cashReward;
        public int goldReward;
        public bool isDailyTask;
        public bool isCollected;
    }

    public class MissionInfo
    {
        public int index;
        public float x;
        public float y;
    }

    // An equipment slot: what it holds, whether it is unlocked (unlockState > 0) and its unlock price.
    public class EquipSlot
    {
        public Resource resource;
        public int unlockState;
        public string itemId;
    }

    public class SpinnerItem
    {
        public string name;
        public int count;
        public double rate;
        public bool hasReceived;
    }
}
