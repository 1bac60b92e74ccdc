/*
 * Opens the shop from a new game's map and buys through screen touches and confirm popups. The
 * tests check the save's cash, gold, pack and glove and the labels shown. Buy touches a cell's Buy
 * button, confirms, and returns the listing taken after the confirm. A refused purchase shows a
 * LuckOfMoney popup instead and changes nothing in the save.
 */
using UnityEngine;
using Xunit;

// The shop, from the map: cell i's Buy button is at screen 780, 470 - 60 * i (ShopLevel).
public class ShopTests
{
    const string Cam = "UI Root/Camera/";

    static void OpenShop()
    {
        // Clears any result another test left in LevelController, which every test shares.
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        Play.Do("send PanelLogic OnShop", "wait 1");
    }

    static string Buy(int cell, string confirm)
    {
        // Cell 0's button is at y 470 and cell 5's at y 170.
        Play.Do("touch 780 " + (470 - 60 * cell));
        // Do returns only the last command's output, so the result is the listing after the
        // confirm.
        return Play.Do("click \"" + Cam + confirm + "(Clone)/Confirm\"", "show");
    }

    [Fact]
    public void FiveGrenadesArePaidAddedAndShownAndAShortWalletBuysNothing()
    {
        OpenShop();
        int cash = Play.Save.resource.cash, grenades = Play.Setting.getPackItemNum("600001");
        Play.Do("click \"" + Cam + "Panel/Items\"");
        string screen = Buy(0, "ItemConfirm");
        // Five grenades at 300 each: 1500 taken from the new game's 3000 cash.
        Assert.Equal(cash - 5 * 300, Play.Save.resource.cash);
        Assert.Equal(grenades + 5, Play.Setting.getPackItemNum("600001"));
        Assert.Contains("Grid/ItemCell(Clone)/Num: \"" + (grenades + 5) + "\"", screen);
        Assert.Contains("TopBar/Cash: \"" + (cash - 1500) + "\"", screen);

        // Cell 5, with 1500 left, opens LuckOfMoney for 3000 cash. Nothing is paid and item 600006
        // stays at 0.
        screen = Buy(5, "ItemConfirm");
        Assert.Contains("LuckOfMoney(Clone)/Num: \"3000\"", screen);
        Assert.Contains("LuckOfMoney(Clone)/Sign [cash]", screen);
        Assert.Equal(cash - 1500, Play.Save.resource.cash);
        Assert.Equal(0, Play.Setting.getPackItemNum("600006"));
    }

    [Fact]
    public void ABoughtGloveIsWornAndOneTooDearIsRefused()
    {
        OpenShop();
        // Cell 3's glove is refused at 6000: it is neither added nor worn, and cash stays at 3000.
        string screen = Buy(3, "CharacterConfirm");
        Assert.Contains("LuckOfMoney(Clone)/Num: \"6000\"", screen);
        Assert.Equal(3000, Play.Save.resource.cash);
        Assert.Null(Play.Setting.GetPackItem("400001"));
        Assert.NotEqual("400001", Play.Save.glove.itemId);

        Play.Do("click \"" + Cam + "LuckOfMoney(Clone)/Close\"");
        // Cell 4's glove is paid in gold, leaving 0, and is worn at once.
        screen = Buy(4, "CharacterConfirm");
        Assert.Equal("400002", Play.Save.glove.itemId);
        Assert.Equal(0, Play.Save.resource.gold);
        Assert.Contains("Grid/CharacterCell(Clone)/Acquired [acquired]", screen);
        Assert.Contains("TopBar/Gold: \"0\"", screen);
    }

    // Escape goes back to the map through the top bar's Back, but with a popup open it closes only the popup.
    [Fact]
    public void EscapeClosesAnOpenPopupFirstThenLeavesTheShop()
    {
        OpenShop();
        PlayerPrefs.SetInt("TutorialOver", 1);
        // The touch opens the first item's confirm popup, which the first Escape closes while the
        // level stays on shop.
        Play.Do("click \"" + Cam + "Panel/Items\"", "touch 780 470", "key Escape", "wait 1");
        Assert.Equal("shop", Application.loadedLevelName);
        Assert.Null(GameObject.Find("ItemConfirm(Clone)"));
        Play.Do("key Escape", "wait 1");
        Assert.Equal("GamePanel", Application.loadedLevelName);
    }

    [Fact]
    public void TheBankForTooLittleCashOpensTheShopOnTheCharacterTab()
    {
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        // 20 gold and 500 cash. LeftWeapon's Buy then opens LuckOfMoney asking for cash, and its
        // Confirm must open the shop on the character tab with transmitObject still null.
        Play.Save.resource = new Resource(20, 500);
        Play.Do("send PanelLogic OnEquipManager", "wait 1", "click LeftWeapon", "click BuyConfirm(Clone)/Buy");
        Assert.Contains("LuckOfMoney(Clone)/Sign [cash]", Play.Do("show"));
        Play.Do("click LuckOfMoney(Clone)/Confirm", "wait 1");
        Assert.Equal("shop", Application.loadedLevelName);
        Assert.Null(LevelController.GetInstance().transmitObject);
        Assert.Contains("Panel/Character/Sprite [characterForce]", Play.Do("show"));
    }
}
