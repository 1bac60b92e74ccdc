/*
 * Tests the map screen after a new game. It reads the text that show prints and drives the screen
 * by clicks on paths, touches at screen points, drags and key presses. Progress is set directly on
 * the save, saved and reloaded by Restart, so the map is rebuilt from that state. MapButtons and
 * PathOf find the mission buttons and the paths that click takes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Recurses to the root and joins the names with "/", the form a click path takes.
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    static MapButton[] MapButtons()
    {
        // Sorting by missionIndex makes the order independent of the order FindObjectsOfType
        // returns.
        return Object.FindObjectsOfType(typeof(MapButton)).Cast<MapButton>().OrderBy(b => b.missionIndex).ToArray();
    }

    [Fact]
    public void NewSaveOffersOnlyTheFirstTutorialMission()
    {
        Play.NewGame();
        string screen = Play.Do("show");
        Assert.Contains("TopBar/Level: \"Lv.1\"", screen);
        Assert.Contains("TopBar/Gold: \"" + Play.Save.resource.gold + "\"", screen);
        Assert.Contains("TopBar/Cash: \"" + Play.Save.resource.cash + "\"", screen);
        Assert.Equal(new[] { 0 }, MapButtons().Select(b => b.missionIndex));
        Assert.Equal("Tutorials_Story_0", MapButtons()[0].name);
    }

    // The UI camera's image effect grows its rate each Update; each frame's OnRenderImage holds it at 1 for its material.
    [Fact]
    public void TheMapsCameraEffectIsRenderedEachFrameWithItsRateUpToOne()
    {
        Play.NewGame();
        GamePanelCameraEffect effect = GameObject.Find("UI Root/Camera").GetComponent<GamePanelCameraEffect>();
        Play.Do("wait 0.5");
        // About 0.5 after 0.5 s: the rate grows near 1 a second, and then stays at 1.
        Assert.InRange(effect.rate, 0.4f, 0.6f);
        Play.Do("wait 2");
        Assert.Equal(1f, effect.rate);
    }

    [Fact]
    public void MissionPickedByProgressOpensItsBriefingAndStartsThroughLoading()
    {
        Play.NewGame();
        // Tutorials done and missions 2 to 5 done: the map then offers missions 6, 7 and 8.
        Play.Save.tutorialsState = 49;
        for (int i = 2; i <= 5; i++) Play.Save.missionPrecess[i] = true;
        Play.Setting.save();
        Play.Restart();
        Assert.Equal(new[] { 6, 7, 8 }, MapButtons().Select(b => b.missionIndex));

        StaticMissionContent.Mission mission = Play.Setting.staticMissionContent.missions[7];
        // MapButtons()[1] is mission 7, the one the assertions check.
        Play.Do("click \"" + PathOf(MapButtons()[1].transform) + "\"");
        string briefing = Play.Do("show \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C\"");
        Assert.Contains("Reward0/Num: \"" + mission.cash + "\"", briefing);
        // Only one reward, the cash, is listed for this mission.
        Assert.DoesNotContain("Reward1", briefing);
        Assert.Null(GameObject.Find("MissionInfo_C/Reward1"));

        // The briefing's Start, at its place under the popup's text.
        Play.Do("touch 380 220");
        Assert.Equal("loading", Application.loadedLevelName);
        Play.Do("wait 3");
        // After the loading level, the mission's own scene loads and keeps the same mission object
        // as next.
        Assert.Equal(mission.scen, Application.loadedLevelName);
        Assert.Same(mission, LevelController.nextMission);
    }

    [Fact]
    public void EscapeClosesTheBriefingOnlyAfterTheTutorials()
    {
        Play.NewGame();
        // Before TutorialOver is set, Escape leaves the briefing open.
        Play.Do("send PanelLogic OnShowMissionInfo 0", "key Escape");
        Assert.NotNull(GameObject.Find("MissionInfo_C"));
        PlayerPrefs.SetInt("TutorialOver", 1);
        Play.Do("key Escape");
        Assert.Null(GameObject.Find("MissionInfo_C"));
    }

    // The map's bottom buttons lie in two rows of ten from (48, 20), 96 apart; WeaponManager is the second, Rate the 17th.
    [Fact]
    public void NotEnoughMoneyConfirmLeadsToTheBank()
    {
        Play.NewGame();
        LevelController.GetInstance().transmitObject = null;
        // 144 is the second button of the lower row (48 + 96), which opens the weapon screen.
        // Buying weapon 5 there then asks for 25 more.
        Play.Do("touch 144 20", "wait 2", "click Weapons/5", "click BuyButton");
        Assert.Contains("LuckOfMoney(Clone)/Num: \"25\"", Play.Do("show"));
        Play.Do("click LuckOfMoney(Clone)/Confirm", "wait 1");
        Assert.Equal("shop", Application.loadedLevelName);
        // Confirm loads the shop without spending, so gold stays at 20.
        Assert.Equal(20, Play.Save.resource.gold);
    }

    [Fact]
    public void TheVideoPaysOnceThenWaitsAndHoldingRateFourSecondsPays()
    {
        Play.NewGame();
        Play.Do("click \"UI Root/Camera/Panel/TopBar/Video\"");
        Assert.Equal(new[] { 50, 13000 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
        // A second video tap pays nothing. The bar shows a countdown starting 00:04 and no Video
        // button.
        string bar = Play.Do("click \"UI Root/Camera/Panel/TopBar/Video\"", "touch 900 625", "show TopBar");
        Assert.Equal(new[] { 50, 13000 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
        Assert.Contains("Video/Time: \"00:04:", bar);
        Assert.DoesNotContain("Video (button)", bar);

        // 624, 70 is the 17th button (second row, 48 + 6 x 96). The shorter hold pays nothing; the
        // longer one pays 5 gold and 100 cash.
        Play.Do("touch 624 70", "wait 5", "drag 624 70 624 70 100");
        Assert.Equal(50, Play.Save.resource.gold);
        Play.Do("drag 624 70 624 70 125");
        Assert.Equal(new[] { 55, 13100 }, new[] { Play.Save.resource.gold, Play.Save.resource.cash });
    }

    // Each button that show lists takes a touch at its own place: on the map with the briefing or the daily tasks open,
    // and on the weapon screen with its confirm, the equip screen, the slot and the spinner.
    [Fact]
    public void EveryButtonOnTheMapAndItsScreensTakesATouchAtItsOwnPlace()
    {
        Play.NewGame();
        Play.Save.tutorialsState = 49;
        Play.Save.completeMissionsCount = 2;
        Play.Setting.save();
        Play.Restart();
        PlayerConfiguration.DailyTask task = Play.Save.dailyTasks.First(t => t.isDailyTask);
        // A finished daily task makes its Collect button appear.
        task.process = task.goalProcess;
        Play.Do("touch 160 460");
        Assert.NotNull(GameObject.Find("MissionInfo_C"));
        Assert.Empty(Reach.Misses());
        // These taps close the briefing and open the daily tasks.
        Play.Do("touch 580 220", "touch 720 70");
        Assert.Contains("Collect (button)", Play.Do("show DailyTasks(Clone)"));
        Assert.Empty(Reach.Misses());
        foreach (string[] screen in new[] { new[] { "touch 144 20", "wait 2", "touch 380 220" }, new[] { "touch 240 20", "wait 2" },
                     new[] { "touch 336 20", "wait 2" }, new[] { "touch 528 70", "wait 2" } })
        {
            Play.Restart();
            Play.Do(screen);
            // Each touch sequence leaves the GamePanel map level, starting from a fresh restart.
            Assert.NotEqual("GamePanel", Application.loadedLevelName);
            Assert.Empty(Reach.Misses());
        }
    }
}
