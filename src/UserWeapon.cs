/*
 * Wraps a weapon's configuration together with the player's progress in it, which is read from and
 * written to the pack in the game settings. level is -1 while the weapon is not owned. Stat
 * properties read the property row for the current level and treat an unowned weapon as row 0. buy
 * and BuyFromRMB change the level through setWeaponLevel, which creates the pack item on the first
 * purchase; both then reread the level and save. The NextLevel properties read the row after the
 * current one, capped at the last row.
 */
using System;
public class UserWeapon
{

    public WeaponConfiguration.Weapon weapon;
    public int level;
    private GameSetting setting;
    public UserWeapon()
    {
    }
    public UserWeapon(GameSetting setting)
    {
        this.setting = setting;
        // No weapon yet: not owned.
        level = -1;
    }
    public UserWeapon(WeaponConfiguration.Weapon weapon,GameSetting setting)
    {
        this.weapon = weapon;
        this.setting = setting;
        // The level comes from the pack, so a weapon that has not been bought gets -1.
        level = getWeaponLevel(weapon.id);
    }

    public void addAmmo()
    {
        // Adds buyClipCount clips of the current level's ammo, e.g. 3 clips of 30 adds 90. The
        // restAmmo setter needs the pack item to exist.
        restAmmo += weapon.buyClipCount * ammo;
    }
    public bool buy()
    {
        // The checks run in order: top level first, then whether the player's resources are less
        // than the price. If either check fails, nothing is changed.
        if (isTopLevel)
        {
            return false;
        }
        else
        {
            if(Resource.IsLess(GameSetting.GetInstance().playerConfiguration.resource,nextLevelResource))
            {
                return false;
            }
            GameSetting.GetInstance().playerConfiguration.resource -= nextLevelResource;
            // An owned weapon goes up one level and counts toward the upgrade daily task. An
            // unowned weapon is bought at level 0 and reported as an analytics event.
            if(level >=0)
            {
                GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.UPGRADE_WEAPON);
                setWeaponLevel(id,level+1);
            }
            else
            {
                ThirdPartUtil.CountlyEvent("BUY_WEAPON", weapon.name, GameSetting.GetInstance().playerConfiguration.completeMissionsCount.ToString());
                setWeaponLevel(id,0);
            }
            // The level is reread from the pack so that it matches what setWeaponLevel actually
            // stored, including when the level was rejected.
            level = getWeaponLevel(weapon.id);
            GameSetting.GetInstance().save();
            return true;
        }
        
    }
    public void BuyFromRMB()
    {
        // Grants level 0 and saves, without deducting any in-game resource.
        setWeaponLevel(id, 0);
        level = getWeaponLevel(weapon.id);
        GameSetting.GetInstance().save();
    }

    public Resource buyAmmoResource()
    {
        // One purchase costs buyClipCount * pricePerClip in the second Resource field and nothing
        // in the first, e.g. 3 clips at 50 each give 150.
        return new Resource(0,weapon.buyClipCount*weapon.pricePerClip);
    }
    private int fixedLevelToIndex()
    {
        // Maps an unowned level of -1 to row 0, so the stat properties still have a row to read.
        if (level > 0)
            return level;
        else
            return 0;
    }
    private int getWeaponLevel(string id)
    {
        // A missing id and a missing pack item both read as not owned (-1).
        if (id == null)
        {
            return -1;
        }
        else
        {
            UserPack.PackItem item = setting.GetPackItem(id);
            if(item == null)
            {
                return -1;
            }
            else
            {
                return item.level;
            }
        }
    }
    public bool hasWeapon()
    {
        if (level >= 0)
            return true;
        else
            return false;
    }
    private int nextLevel()
    {
        // An unowned weapon gives row 0, and the last row is the cap. With 5 rows, level 2 gives 3
        // and level 4 stays at 4.
        if (level < 0)
        {
            return 0;
        }
        else
        {
            if (level + 1 >= weapon.property.Length)
            {
                return weapon.property.Length - 1;
            }
            else
            {
                return level + 1;
            }
            
        }

    }

    private void setWeaponLevel(string id,int level)
    {
        // Levels outside 0 through property.Length - 1 are logged and ignored.
        if(level>=0&&level< weapon.property.Length)
        {
            UserPack.PackItem item = setting.GetPackItem(id);

            if(item == null)
            {
               
                    // A first purchase starts with five clips of ammo from the current row, e.g. 5
                    // * 30 = 150. The level 1 set here is replaced just below.
                    item = new UserPack.PackItem(weapon.id, 5*ammo, 1);
                setting.addPackItem(item);
                // For electricSaw, buyAmmoCount is buyClipCount alone, and that value is stored as
                // the player's oil.
                if(name == "electricSaw")
                {
                    setting.playerConfiguration.oil = buyAmmoCount;
                }
            }

            item.level = level;

            GameSetting.GetInstance().save();
        }
        else
        {
            UnityEngine.Debug.Log("save level check failed");
        }
    }
    public double acc
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].acc;
        }
    }
    public int ammo
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].ammo;
        }
    }
    public int buyAmmoCount
    {
        get
        {
            if(name != "electricSaw")
                return weapon.buyClipCount * ammo;
            else
                return weapon.buyClipCount;
        }
    }
    public int damage
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].damage;
        }
    }
    public string description
    {
        get
        {
            return weapon.description;
        }
    }
    public string feature
    {
        get
        {
            // Feature text that is missing or four characters or shorter is reported as null.
            if(weapon.feature != null&&weapon.feature.Length > 4)
            {
                return weapon.feature;
            }
            else
            {
                return null;
            }
        }
    }
    public double fireRate
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].fireRate;
        }
    }
    public string id
    {
        get
        {
            return weapon.id;
        }
    }
    public bool isLocked
    {
        get
        {
            // The weapon is locked only while it is unowned and the player's level is below the
            // first row's unlockLevel. Owning the weapon means it is never locked.
            if (!hasWeapon() && setting.playerConfiguration.GetLevel() < weapon.property[0].unlockLevel)
                return true;
            return false;
        }
    }

    public bool isMelee
    {
        get
        {
            // A negative clip price marks a melee weapon.
            if (weapon.pricePerClip < 0)
                return true;
            else
                return false;
        }
    }
    public bool isTopLevel
    {
        get
        {
            // True once the level reaches the last row index; with 5 rows, level 4 is top level
            // and -1 is not.
            if (level < weapon.property.Length - 1)
                return false;
            else
                return true;
        }
    }
    public int maxLevel
    {
        get
        {
            return weapon.property.Length - 1;
        }
    }
    //Accracy的最大膨胀倍数
    public double maxRacc
    {
        get
        {
            // A multiplier of zero or less in the last row falls back to 1. The same fallback
            // applies to each maxR property below.
            double result = weapon.property[maxLevel].Racc;
            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }
    }
    //子弹的最大膨胀倍数
    public double maxRammo
    {
        get
        {
            double result = weapon.property[maxLevel].Rammo;
            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }
    }
    //伤害最大膨胀倍数
    public double maxRdamage
    {
        get
        {
            double result = weapon.property[maxLevel].Rdamage;
            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }
    }
    //fireRate的最大膨胀倍数
    public double maxRfireRate
    {
        get
        {
            double result = weapon.property[maxLevel].RfireRate;
            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }
    }
    //reloadRate的最大膨胀倍数
    public double maxRreloadRate
    {
        get
        {
            double result = weapon.property[maxLevel].RreloadRate;
            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }
    }
    public double minfireRate
    {
        get
        {
            // The base fire rate, always taken from the first row whatever the level.
            return weapon.property[0].fireRate;
        }
    }
    public string name
    {
        get
        {
            return weapon.name;
        }
    }
    public int NextLevelDamage
    {
        get
        {
            return weapon.property[nextLevel()].damage;
        }
    }
    public double NextLevelRacc
    {
        get
        {
            return weapon.property[nextLevel()].Racc;
        }
    }
    public double NextLevelRammo
    {
        get
        {
            return weapon.property[nextLevel()].Rammo;
        }
    }
    public int NextLevelRdamage
    {
        get
        {
            // The multiplier is cast to int, which drops any fraction, e.g. 1.8 becomes 1.
            return (int)weapon.property[nextLevel()].Rdamage;
        }
    }
    public Resource nextLevelResource
    {
        get
        {
            // An owned weapon below top level costs the next row's price. Otherwise the cost is
            // the first row's unlock price while the weapon is locked, or the first row's normal
            // price. At top level this also returns the first row's price, but buy stops before it
            // reads that value.
            if (level >= 0 && level + 1 < weapon.property.Length && hasWeapon())
            {
                return weapon.property[level + 1].resource;
            }
            else
            {
                if (isLocked)
                {
                    return weapon.property[0].unLockResource;
                }
                else
                {
                    return weapon.property[0].resource;
                }
            }
        }
    }
    public double NextLevelRfireRate
    {
        get
        {
            return weapon.property[nextLevel()].RfireRate;
        }
    }
    public double NextLevelRreloadRate
    {
        get
        {
            return weapon.property[nextLevel()].RreloadRate;
        }
    }
    public double Racc
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].Racc;
        }
    }
    public double Rammo
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].Rammo;
        }
    }
    public int Rdamage
    {
        get
        {
            // The row's multiplier is truncated to int, and an unowned weapon reads row 0.
            if (hasWeapon())
            {
                return (int)weapon.property[fixedLevelToIndex()].Rdamage;
            }
            else
            {
                return (int)weapon.property[0].Rdamage;
            }
        }
    }
    public double reloadRate
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].reloadRate;
        }
    }
    public int restAmmo
    {
        get{
            // Having no pack item reads as zero ammo. The setter writes to the pack item directly,
            // so it needs one to exist.
            UserPack.PackItem item = setting.GetPackItem(id);
            if(item !=null){
                return item.num;
            }else{
                return 0;
            }
        }
        set{
            setting.GetPackItem(id).num = value;
        }
    }
    public double RfireRate
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].RfireRate;
        }
    }
    public double RreloadRate
    {
        get
        {
            return weapon.property[fixedLevelToIndex()].RreloadRate;
        }
    }
    public string showName
    {
        get
        {
            return weapon.showName;
        }
    }
    public int unlockLevel
    {
        get
        {
            return weapon.property[0].unlockLevel;
        }
    }
}
