/*
 * Plays the spinner, casino table and slot machine from a new game's map by clicks under the panel
 * path P, reading the save and SpinnerManager's currentIndex. SavedWheel writes an eight-slot
 * wheel and today's check time into the save before the spinner opens, so the level keeps that
 * wheel instead of dealing one. The casino and slot tests step frames themselves and check how
 * transforms move, not the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The prize spinner, the casino table and the slot machine, from the map (SpinnerLevel, CasinoTableLevel, SlotLevel).
public class SpinnerTests
{
    const string P = "UI Root/Camera/Panel/";

    static string Click(string path, params string[] then)
    {
        // Clicks P + path, then runs the further commands, and returns the output of the last one.
        return Play.Do(new[] { "click \"" + P + path + "\"" }.Concat(then).ToArray());
    }

    static void NewGame()
    {
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
    }

    [Fact]
    public void ASpinIsPaidLandsOnAnUnreceivedPrizeGrantedOnCloseAndAShortWalletSpendsNothing()
    {
        NewGame();
        // All eight slots hold two timeFreeze at rate 1, so the prize is known wherever the wheel
        // lands.
        SavedWheel(i => new PlayerConfiguration.SpinnerItem { name = "timeFreeze", count = 2, rate = 1 });
        Play.Do("send PanelLogic OnSpinner", "wait 1");
        SpinnerManager m = UnityEngine.Object.FindObjectOfType(typeof(SpinnerManager)) as SpinnerManager;
        string screen = Click("Spin", "wait 6", "show");
        string id = Play.Setting.weaponConfiguration.timeFreeze.id;
        // Read after the spin's six seconds but before the prize is closed, since the grant comes
        // only on Close.
        int won = m.currentIndex, count = Play.Save.spinnerItemList[won].count, had = Play.Setting.getPackItemNum(id);
        Assert.Equal(15, Play.Save.resource.gold);
        Assert.Equal("timeFreeze", Play.Save.spinnerItemList[won].name);
        Assert.Contains("Prize(Clone)/Sprite [timeFreeze]", screen);
        Assert.Contains("Prize(Clone)/Num: \"*" + count + "\"", screen);
        Assert.False(Play.Save.spinnerItemList[won].hasReceived);

        // Closing grants count timeFreeze items, drops the slot from the wheel's display and
        // raises the next spin's price to 10.
        screen = Click("Prize(Clone)/Close", "show");
        Assert.True(Play.Save.spinnerItemList[won].hasReceived);
        Assert.Equal(had + count, Play.Setting.getPackItemNum(id));
        Assert.DoesNotContain("Slot" + won + "/", screen);
        Assert.Contains("Spin/Price: \"10\"", screen);

        // The second spin costs 10, leaving 5, and must land on a slot other than the received
        // one.
        Click("Spin", "wait 6");
        Assert.Equal(5, Play.Save.resource.gold);
        Assert.NotEqual(won, m.currentIndex);
        screen = Click("Prize(Clone)/Close", "show");
        Assert.Equal(2, Play.Save.spinnerItemList.Count(s => s.hasReceived));

        // With 5 gold a third spin takes nothing and shows LuckOfMoney for 15 gold. Its Confirm
        // opens the shop.
        screen = Click("Spin", "show");
        Assert.Equal(5, Play.Save.resource.gold);
        Assert.Contains("LuckOfMoney(Clone)/Sign [gold]", screen);
        Assert.Contains("LuckOfMoney(Clone)/Num: \"15\"", screen);
        Click("LuckOfMoney(Clone)/Confirm", "wait 1");
        Assert.Equal("shop", Application.loadedLevelName);
    }

    static void SavedWheel(Func<int, PlayerConfiguration.SpinnerItem> slot)
    {
        // Today's ticks as the last check, so the spinner treats the open as the same day and
        // keeps this list.
        Play.Save.lastCheckSpinnerTime = DateTime.Now.Ticks.ToString();
        Play.Save.spinnerItemList = Enumerable.Range(0, 8).Select(slot).ToArray();
    }

    [Fact]
    public void TheEighthPrizeDealsANewWheelAtTheFirstPrice()
    {
        NewGame();
        Play.Save.resource = new Resource(50, 0);
        // Only slot 4 is unreceived, so the spin must land there. Closing that eighth prize clears
        // every hasReceived and brings the price back to 5, with 5 gold left.
        SavedWheel(i => new PlayerConfiguration.SpinnerItem { name = "gold1", count = 5, rate = 1, hasReceived = i != 4 });
        Play.Do("send PanelLogic OnSpinner", "wait 1");
        string screen = Click("Spin", "wait 6", "click \"" + P + "Prize(Clone)/Close\"", "show");
        Assert.Equal(5, Play.Save.resource.gold);
        Assert.DoesNotContain(Play.Save.spinnerItemList, s => s.hasReceived);
        Assert.Contains("Spin/Price: \"5\"", screen);
    }

    [Fact]
    public void ASavedWheelIsKeptTheSameDayAShuffleShowsEveryAmountAndANewDayDealsAgain()
    {
        NewGame();
        // Slot 2 is glove1 with count 0, which is shown without a Num label.
        SavedWheel(i => new PlayerConfiguration.SpinnerItem { name = i == 2 ? "glove1" : "gold1", count = i == 2 ? 0 : 5, rate = 1 });
        string screen = Play.Do("send PanelLogic OnSpinner", "wait 1", "show");
        Assert.Contains("Slot2/Sprite [glove1]", screen);
        Assert.DoesNotContain("Slot2/Num", screen);

        // Shuffle leaves 10 gold and deals again, after which slot 2 shows a one-digit count.
        screen = Click("Shuffle", "show");
        Assert.Equal(10, Play.Save.resource.gold);
        Assert.Matches("Slot2/Num: \"\\*\\d\"", screen);

        // The dealt names and counts are kept and the check is moved back a day. After leaving and
        // reopening, the list must differ.
        string dealt = string.Join(",", Play.Save.spinnerItemList.Select(s => s.name + s.count));
        Play.Save.lastCheckSpinnerTime = DateTime.Now.AddDays(-1).Ticks.ToString();
        Click("TopBar/Back");
        Play.Do("send PanelLogic OnSpinner", "wait 1");
        Assert.NotEqual(dealt, string.Join(",", Play.Save.spinnerItemList.Select(s => s.name + s.count)));
    }

    [Fact]
    public void TheCasinoWheelSlowsSmoothlyToRestOnADifferentSectorEachTime()
    {
        NewGame();
        // One step lets the level build before the wheel is looked up.
        Play.Do("send PanelLogic OnCasinoTable", "step");
        Transform wheel = GameObject.Find(P + "Wheel").transform;
        HashSet<int> sectors = new HashSet<int>();
        for (int k = 0; k < 4; k++)
        {
            Click("Spin");
            // Over 200 frames, step is the signed change in angle per frame from DeltaAngle, so a
            // wrap from 359 to 1 counts as 2. maxJump is the largest change of step between frames
            // and must stay under 2.
            float last = wheel.eulerAngles.z, lastStep = 0f, maxJump = 0f;
            for (int f = 0; f < 200; f++)
            {
                Host.Frame();
                float step = Mathf.DeltaAngle(last, wheel.eulerAngles.z);
                maxJump = Mathf.Max(maxJump, Mathf.Abs(step - lastStep));
                last = wheel.eulerAngles.z;
                lastStep = step;
            }
            Assert.True(maxJump < 2f, "the speed jumped by " + maxJump + " degrees a frame");
            // The resting angle in 60-degree sectors 0-5, e.g. 130 degrees is sector 2. Four spins
            // must rest in at least two sectors.
            sectors.Add((int)(last / 60f));
        }
        Assert.True(sectors.Count > 1);
    }

    [Fact]
    public void TheSlotReelsComeToRestOnACellAndBackLeadsToTheMap()
    {
        NewGame();
        Play.Do("send PanelLogic OnSlot", "wait 1");
        Click("SpinLeft");
        Click("SpinMid");
        Click("SpinRight", "wait 1");
        // One second after the three spins, the left reel has moved off 0.
        Assert.NotEqual(0f, GameObject.Find("Reels/Left").transform.position.y);
        Play.Do("wait 4");
        foreach (string reel in new[] { "Left", "Mid", "Right" })
        {
            // Each reel's y in 0.5-unit cells must be within 0.01 of a whole number: y 1.5 is 3
            // cells.
            float cells = GameObject.Find("Reels/" + reel).transform.position.y / 0.5f;
            Assert.True(Mathf.Abs(cells - Mathf.Round(cells)) < 0.01f, reel + " rests at " + cells + " cells");
        }
        Click("Back");
        Assert.Equal("GamePanel", Application.loadedLevelName);
    }
}
