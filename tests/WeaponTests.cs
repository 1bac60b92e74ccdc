/*
 * Tests the weapon and equip screens by driving the game through scripted text commands and then
 * checking both the on-screen text and the saved state. Each test calls Open first, which starts a
 * new game, sets the gold and cash, and opens one panel. Play.Do runs its commands in order and
 * returns the text from its last "show" command, which the tests search for labels, prices and
 * stars. Purchases are checked against the save, once directly and once after Play.Restart, which
 * shows they persist.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    public const string Pistol = "20001", Mp5 = "20003";

    /// <summary>
    /// Must run first in each test. The defaults give enough gold and cash for every purchase in
    /// the first test.
    /// </summary>
    static void Open(string screen, int gold = 100, int cash = 3000)
    {
        Play.NewGame();
        LevelController.GetInstance().transmitObject = null;
        Play.Save.resource = new Resource(gold, cash);
        // The "wait 2" lets the panel finish opening before the test's first click.
        Play.Do("send PanelLogic " + screen, "wait 2");
    }

    /// <summary>
    /// Counts the "[star]" markers in shown text. The tests read this count as the weapon's upgrade
    /// level.
    /// </summary>
    static int Stars(string shown) { return Regex.Matches(shown, @"\[star\]").Count; }

    // The share of its background that a weapon popup's damage bar fills: the damage it shows over the top level's, as
    // its other bars do.
    public static float DamageFill(string popup)
    {
        return GameObject.Find(popup + "/damageBar").transform.localScale.x / (GameObject.Find(popup + "/damageBg").transform.localScale.x - 5f);
    }

    [Fact]
    public void UpgradeBuyAmmoAndEquipAreKeptInTheSave()
    {
        Open("OnWeaponManager");
        Assert.Equal("weapon", Application.loadedLevelName);
        string confirm = Play.Do("click BuyButton", "show Popups");
        Assert.Contains("upgrade this weapon?", confirm);
        Assert.Contains("Price: \"1000\"", confirm);
        UserWeapon pistol = Play.Setting.weaponWithId(Pistol);
        Assert.Equal(pistol.NextLevelRdamage / (float)pistol.maxRdamage, DamageFill("WeaponBuyConfirm(Clone)"), 3);
        Play.Do("click WeaponBuyConfirm(Clone)/Confirm", "wait 3");
        Assert.Equal(1, Stars(Play.Do("show Detail/Stars")));
        // After one upgrade the price rises from 1000 to 2000.
        Assert.Equal("2000", Play.Do("show BuyButton/Price").Split('"')[1]);

        Play.Do("click AmmoButton");
        // The pack starts with 40 rounds (see the last test below), so one ammo purchase is
        // expected to add 50, giving 90.
        Assert.Contains("Ammo: \"90\"", Play.Do("show AmmoButton"));

        Assert.Contains("unlock this weapon now?", Play.Do("click Weapons/1", "click BuyButton", "show Popups"));
        Play.Do("click WeaponBuyConfirm(Clone)/Confirm", "click ChooseEquipIndex(Clone)/Right");
        Assert.Contains("Price: \"15\"", Play.Do("show UnlockItemConfirm(Clone)"));
        Play.Do("click UnlockItemConfirm(Clone)/Confirm", "click ChooseEquipIndex(Clone)/Right");
        Assert.Contains("Right/Weapon [MP5]", Play.Do("show ChooseEquipIndex(Clone)"));

        Play.Restart();
        Assert.Equal(1, Play.Setting.weaponWithId(Pistol).level);
        Assert.Equal(0, Play.Setting.weaponWithId(Mp5).level);
        Assert.Equal(90, Play.Setting.getPackItemNum(Pistol));
        // Gold is expected to drop by 10 for unlocking the MP5 and 15 for the slot, leaving 75.
        // Cash drops by 1000 for the upgrade and 200 for ammo, leaving 1800.
        Assert.Equal(new[] { 100 - 10 - 15, 3000 - 1000 - 200 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
        string equip = Play.Do("send PanelLogic OnEquipManager", "wait 2", "show");
        Assert.Contains("LeftWeapon/Sprite [M1911]", equip);
        Assert.Contains("RightWeapon/Sprite [MP5]", equip);
    }

    [Fact]
    public void TooLittleMoneyShowsThePriceAndChangesNothing()
    {
        Open("OnWeaponManager", 11, 150);
        string luck = Play.Do("click Weapons/2", "click BuyButton", "show Popups");
        // With only 11 gold against a price of 12, the LuckOfMoney popup shows the missing price
        // instead of a confirm popup.
        Assert.Contains("Sign [gold]", luck);
        Assert.Contains("Num: \"12\"", luck);
        Assert.DoesNotContain("WeaponBuyConfirm", luck);
        Play.Do("click LuckOfMoney(Clone)/Close", "click Weapons/0");
        Assert.Contains("Num: \"200\"", Play.Do("click AmmoButton", "show Popups"));
        Play.Do("click LuckOfMoney(Clone)/Close", "send WeaponManagerLogic OnEquip", "click ChooseEquipIndex(Clone)/Right",
            "click UnlockItemConfirm(Clone)/Confirm");
        // An unlockState of 0 means the slot stays locked when the player can't pay.
        Assert.Equal(0, Play.Save.rightWeapon.unlockState);

        Play.Do("send TopBar OnPushToEquip", "wait 2", "click LeftWeapon");
        UserWeapon pistol = Play.Setting.weaponWithId(Pistol);
        Assert.Equal(pistol.Rdamage / (float)pistol.maxRdamage, DamageFill("BuyConfirm(Clone)"), 3);
        Assert.Contains("Num: \"1000\"", Play.Do("click BuyConfirm(Clone)/Buy", "show Popups"));
        Play.Do("click LuckOfMoney(Clone)/Close", "click ItemSlots/3", "click UnlockItemConfirm(Clone)/Confirm");
        Assert.Equal(0, Play.Save.itemSlots[3].unlockState);

        // No attempt spent anything, so both amounts stay at their starting values.
        Assert.Equal(new[] { 11, 150 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
        Assert.Equal(0, Play.Setting.weaponWithId(Pistol).level);
        Assert.False(Play.Setting.weaponWithId("20004").hasWeapon());
        Assert.Equal(40, Play.Setting.getPackItemNum(Pistol));
    }

    [Fact]
    public void EquipScreenUnlocksASlotAndSwapsItems()
    {
        Open("OnEquipManager");
        Play.Do("click ItemSlots/3", "click UnlockItemConfirm(Clone)/Confirm");
        // Unlocking slot 3 is expected to cost 20 of the starting 100 gold.
        Assert.Equal(80, Play.Save.resource.gold);
        Assert.Contains("ItemSlots/3 [empty]", Play.Do("show ItemSlots"));
        Play.Do("click Items/6", "click Items/0");
        string[] items = Play.Save.itemSlots.Select(s => s.itemId).ToArray();
        WeaponConfiguration c = Play.Setting.weaponConfiguration;
        // After the swap, the grenade sits in slot 3 and slot 2 holds the empty string.
        Assert.Equal(new[] { c.zombieAttractTarget.id, c.healthRecover.id, "", c.normalGrenade.id }, items);
        Assert.Contains("ItemSlots/3 [normalGrenade]", Play.Do("show ItemSlots"));
    }

    // Four upgrades reach the last property row: the top level, where the upgrade button goes.
    [Fact]
    public void TheTopLevelIsTheLastPropertyRow()
    {
        Open("OnWeaponManager", 100, 10000);
        // Cash must end at exactly 0. So after the 1000 and 2000 prices, the last two upgrades
        // together must cost the remaining 7000.
        for (int i = 0; i < 4; i++) Play.Do("click BuyButton", "click WeaponBuyConfirm(Clone)/Confirm", "wait 3");
        // Property rows are indexed from level 0, so the top level equals the row count minus one.
        Assert.Equal(Play.Setting.weaponWithId(Pistol).weapon.property.Length - 1, Play.Setting.GetPackItem(Pistol).level);
        Assert.Equal(0, Play.Save.resource.cash);
        string screen = Play.Do("show Detail");
        Assert.Equal(4, Stars(screen));
        Assert.DoesNotContain("BuyButton", screen);
    }

    // The preview fires the weapon's own clip from the clip table, whose DShell event shows the muzzle flash and a shell.
    [Fact]
    public void ThePreviewPlaysTheWeaponsFireClipWhoseEventShowsTheMuzzleFlashAndAShell()
    {
        Open("OnWeaponManager");
        bool flash = false, shell = false;
        // Stops early once both have been seen. The flash and the shell may show on different
        // frames, so each flag is kept with OR. The test fails after 300 steps without both.
        for (int i = 0; i < 300 && !(flash && shell); i++)
        {
            string screen = Play.Do("step", "show Weapon3D");
            flash |= screen.Contains("M1911(Clone)/MuzzleFlash (mesh)");
            shell |= screen.Contains("M1911(Clone)/Shell (mesh)");
        }
        Assert.True(flash && shell);
    }
}
