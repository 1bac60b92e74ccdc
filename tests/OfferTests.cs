/*
 * Tests the offers that follow a failed mission and the special offer on the map, and how payments
 * credit the save. Veteran starts a new game past the tutorials with no recorded offer and no
 * failures, then saves and reloads. FailAMission counts one failure and loads the GamePanel map,
 * where the offer logic runs. Moving GameSetting.firstLoadTime back 360 s takes the game past its
 * first minutes. Payment results are sent straight to the objects that receive them.
 */
using UnityEngine;
using Xunit;

// The real-money offers on the map and the Android side's PaySuccess message.
public class OfferTests
{
    static void Veteran()
    {
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        // Both cleared, so each test starts with no recorded offer and no failures.
        Play.Setting.failOfferGift = "";
        Play.Setting.failTimes = 0;
        Play.Save.tutorialsState = 49;
        Play.Setting.save();
        Play.Restart();
    }

    // A mission failed (as ScoreController counts it) and the way back to the map.
    static void FailAMission()
    {
        Play.Setting.failTimes++;
        Application.LoadLevel("GamePanel");
        // Two steps after the load give the map's start-up time to handle the failure.
        Play.Do("step 2");
    }

    [Fact]
    public void AfterTheFirstMinutesEachFailureRecordsTheNextOfferAndTheFifthShowsTheBigGiftWhoseBuyGrantsNothing()
    {
        Veteran();
        // Inside the first minutes, a failure records no offer but is still counted.
        GameSetting.firstLoadTime = Time.realtimeSinceStartup;
        FailAMission();
        Assert.Equal("", Play.Setting.failOfferGift);
        Assert.Equal(1, Play.Setting.failTimes);

        GameSetting.firstLoadTime = Time.realtimeSinceStartup - 360f;
        Application.LoadLevel("GamePanel");
        // Past 360 s, this load records the P90 offer's name and resets failTimes to 0.
        Play.Do("step 2");
        Assert.Equal("P90", PlayerPrefs.GetString("fail_offer_gift_name"));
        Assert.Equal(0, Play.Setting.failTimes);
        Application.LoadLevel("GamePanel");
        Play.Do("step 2");
        // The next load takes the recorded name as failOfferGift.
        Assert.Equal("P90", Play.Setting.failOfferGift);

        for (int i = 0; i < 3; i++) FailAMission();
        Assert.Null(GameObject.Find("BigGift"));
        // The failure after these three shows BigGift and records its name.
        FailAMission();
        Assert.Equal("P90M4M249yangdaoBigGift", PlayerPrefs.GetString("fail_offer_gift_name"));
        Resource wallet = Play.Save.resource;
        Play.Do("click BigGift/Buy");
        Assert.Equal(wallet.cash, Play.Save.resource.cash);
        Assert.Equal(wallet.gold, Play.Save.resource.gold);
        Play.Do("click BigGift/Close");
        Assert.Null(GameObject.Find("BigGift"));
    }

    // What the Android side sends after a real payment: only a test pays.
    static void PaidByTheAndroidSide(string sku)
    {
        GameObject.Find("HuaweiEpay").SendMessage("PaySuccess", sku);
    }

    [Fact]
    public void TheSpecialOffersBuyGrantsNothingAndEachPaySuccessFromTheAndroidSideCreditsItOnce()
    {
        Veteran();
        WeaponConfiguration.Payment offer = Play.Setting.weaponConfiguration.specialOffPayments[0];
        int cash = Play.Save.resource.cash, gold = Play.Save.resource.gold;
        // Set before the GiftSpecialOff button is pressed.
        Play.Save.completeMissionsCount = 5;
        string screen = Play.Do("click \"UI Root/Camera/Panel/Bottom/GiftSpecialOff\"", "show SpecialOff(Clone)");
        Assert.Contains("Name: \"" + offer.name + "\"", screen);
        Assert.Contains("Cash: \"*" + offer.resource.cash + "\"", screen);
        Assert.Contains("Price: \"1.99\"", screen);
        // Buy alone changes no cash; only a PaySuccess message credits it.
        Play.Do("click SpecialOff(Clone)/Buy");
        Assert.Equal(cash, Play.Save.resource.cash);

        PaidByTheAndroidSide(offer.sku);
        Assert.Equal(cash + offer.resource.cash, Play.Save.resource.cash);
        Assert.Equal(gold + offer.resource.gold, Play.Save.resource.gold);
        Application.LoadLevel("GamePanel");
        Play.Do("step 2");
        // After a reload, a second PaySuccess credits the same amount again, once per message.
        PaidByTheAndroidSide(offer.sku);
        Assert.Equal(cash + 2 * offer.resource.cash, Play.Save.resource.cash);
    }

    [Fact]
    public void ALateFailureOffersTheFirstWeaponNotShownWhoseBuyGrantsNothing()
    {
        Veteran();
        GameSetting.firstLoadTime = Time.realtimeSinceStartup - 360f;
        int cash = Play.Save.resource.cash, gold = Play.Save.resource.gold;
        FailAMission();
        string screen = Play.Do("show CommendWeapon");
        Assert.Contains("CommendWeapon/Name [P90]", screen);
        Assert.Contains("CommendWeapon/Damage: \"30\"", screen);
        Assert.Contains("CommendWeapon/Buy/Price: \" COST 10 $\"", screen);
        Play.Do("click CommendWeapon/Buy");
        Assert.Equal(cash, Play.Save.resource.cash);
        Assert.Equal(gold, Play.Save.resource.gold);
        // The weapon stays unowned after Buy, and no Equip button is shown.
        Assert.False(Play.Setting.weaponWithId("20016").hasWeapon());
        Assert.Null(GameObject.Find("CommendWeapon/Equip"));
    }

    // What the billing side calls after a real payment for the offered weapon: only a test pays.
    static void WeaponPaidByTheBilling(string sku)
    {
        CommendWeaponDialogCtrl.GetInstance().OnPaymentSuccess(sku, "");
    }

    // Its Equip button shows once the offer is paid; shown again for a hard mission on the same map, the dialog equips
    // its new weapon once paid too, and closing it starts that mission.
    [Fact]
    public void TheOfferShownAgainForAHardMissionEquipsItsWeaponAndClosingItStartsThatMission()
    {
        Veteran();
        GameSetting.firstLoadTime = Time.realtimeSinceStartup - 360f;
        FailAMission();
        // The payment for the offered weapon brings up its Equip button.
        WeaponPaidByTheBilling("com.priratra.wp.nz");
        Play.Do("click CommendWeapon/Equip", "click CommendWeapon/Close");
        Assert.Equal("P90", Play.Setting.mainWeapon.name);
        Play.Briefing(34);
        // Seed 1 is set just before Start, so the chance that shows the offer again repeats.
        UnityEngine.Random.seed = 1;
        Play.Do("click MissionInfo_C/Start");
        // Start stays on GamePanel while the offer for the next weapon is shown, with mission 34
        // held as next.
        Assert.Equal("GamePanel", Application.loadedLevelName);
        Assert.Equal(34, System.Array.IndexOf(Play.Setting.staticMissionContent.missions, GameSetting.nextMission));
        Assert.Contains("CommendWeapon/Name [M4]", Play.Do("show CommendWeapon"));
        Assert.Null(GameObject.Find("CommendWeapon/Equip"));
        WeaponPaidByTheBilling("com.priratra.wp.mf");
        Play.Do("click CommendWeapon/Equip");
        Assert.Equal("M4", Play.Setting.mainWeapon.name);
        Play.Do("click CommendWeapon/Close", "wait 3");
        Assert.Equal("factory", Application.loadedLevelName);
        // Closing the dialog loads the mission's level and passes the same mission object on.
        Assert.Same(GameSetting.nextMission, LevelController.nextMission);
    }
}
