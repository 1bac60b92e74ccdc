/*
 * Starts the Score level directly with a hand-built MissionReward on a new save, then checks what
 * it pays, saves and shows. Finish puts the result in LevelController's transmitObject before
 * starting the level, the way a mission level hands it over. Each test waits five seconds for the
 * payout before reading the save.
 */
using UnityEngine;
using Xunit;

// The results level: the mission's reward by rank, experience and the level-up award, a failure, closing.
public class ScoreTests
{
    static StaticMissionContent.Mission Mission(int i) { return Play.Setting.staticMissionContent.missions[i]; }

    // A mission's result handed to "Score" as the mission level hands it.
    static void Finish(StaticMissionContent.Mission mission, bool success, int lostHP, int time = 75)
    {
        // Resource takes gold first, so this result carries 0 gold and 300 cash, plus 40 headshot
        // cash.
        LevelController.GetInstance().transmitObject = new MissionReward
        {
            isSuccess = success, lostHP = lostHP, time = time, kills = 12, headshots = 4,
            resource = new Resource(0, 300), headshotCash = 40, mission = mission
        };
        Commands.Start("Score");
    }

    /// <summary>
    /// Text of the UILabel at path. It throws if no object is found there.
    /// </summary>
    static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void WonMissionPaysRewardByRankAndLevelUpAward()
    {
        Play.NewGame();
        StaticMissionContent.Mission mission = Mission(1);
        // Set so that the mission's exp lands exactly on 100, which the asserts read as level 2,
        // paying the first level-up award.
        Play.Save.experience = 100 - mission.exp;
        Resource before = Play.Save.resource;
        LevelupAwardConfiguration.LevelupAward award = Play.Setting.levelupAwardConfiguration.levelupAwards[0];
        int items = Play.Setting.getPackItemNum(mission.reward_item_id), awardItems = Play.Setting.getPackItemNum(award.item.id);
        Finish(mission, true, 30);
        // Right after the start the time label still reads 00. After the wait it shows the 75 s as
        // 1:15.
        Assert.Equal("00", Label("UI Root/Camera/Panel/MissionTime/Value"));
        Play.Do("wait 5");
        // The won result is paid at 1.2 times, truncated: a mission cash of 250 would give 300.
        int cash = (int)(mission.cash * 1.2f), gold = (int)(mission.gold * 1.2f);
        Assert.Equal(before.cash + cash + award.cash, Play.Save.resource.cash);
        Assert.Equal(before.gold + gold + award.gold, Play.Save.resource.gold);
        Assert.Equal(2, Play.Save.GetLevel());
        Assert.True(Play.Save.missionPrecess[1]);
        string screen = Play.Do("show");
        Assert.Contains("MissionTime/Value: \"1:15\"", screen);
        // The cash slot adds the result's 300 and the 40 headshot cash to the scaled cash, while
        // the save gains only the scaled cash and the award.
        Assert.Contains("Slots/Cash/Num: \"" + (cash + 300 + 40) + "\"", screen);
        Assert.Contains("Levelup/Items/Award(Clone)/Num: \"x" + award.cash + "\"", screen);
        Assert.Contains("Xp/Level: \"Lv.2\"", screen);
        Assert.Equal(items + mission.reward_item_num, Play.Setting.getPackItemNum(mission.reward_item_id));
        Assert.Equal(awardItems + award.itemNum, Play.Setting.getPackItemNum(award.item.id));

        // Escape does not leave Score. Closing the level-up popup and then a touch lead back to
        // GamePanel.
        Play.Do("key Escape");
        Assert.Equal("Score", Application.loadedLevelName);
        Play.Do("click \"UI Root/Camera/Panel/Levelup/OK\"", "touch 480 320", "wait 3");
        Assert.Equal("GamePanel", Application.loadedLevelName);
        Assert.Equal("MP5", GameObject.Find("UI Root/Camera/Panel/NewWeapon/Name").GetComponent<UILabel>().text);
        UserWeapon mp5 = Play.Setting.weaponWithId(WeaponTests.Mp5);
        // The map shows the MP5 as a new weapon, with its damage bar filled to Rdamage /
        // maxRdamage, to 3 places.
        Assert.Equal(mp5.Rdamage / (float)mp5.maxRdamage, WeaponTests.DamageFill("UI Root/Camera/Panel/NewWeapon"), 3);
    }

    [Fact]
    public void LostMissionPaysNothingAndCountsFailure()
    {
        Play.NewGame();
        int fails = Play.Setting.failTimes;
        Resource before = Play.Save.resource;
        Finish(Mission(1), false, 0);
        Play.Do("wait 5");
        Assert.Equal(fails + 1, Play.Setting.failTimes);
        Assert.Equal(before.cash, Play.Save.resource.cash);
        Assert.Equal(before.gold, Play.Save.resource.gold);
        // No experience is added: the save keeps its new-game 0.
        Assert.Equal(0, Play.Save.experience);
        Assert.False(Play.Save.missionPrecess[1]);
        string screen = Play.Do("show");
        Assert.Contains("[score_mission_failed]", screen);
        // A failure shows no gold or item slot, and a touch leaves either through loading or
        // straight to the map.
        Assert.DoesNotContain("Slots/Gold", screen);
        Assert.DoesNotContain("Slots/Item", screen);
        Play.Do("touch 480 320");
        Assert.Contains(Application.loadedLevelName, new[] { "loading", "GamePanel" });
    }

    // The last row of the award table is the award for reaching the top level.
    [Fact]
    public void ReachingTopLevelPaysLastAward()
    {
        Play.NewGame();
        // One mission's exp short of 50 * 50 * 49, so this mission takes the save to level 50.
        Play.Save.experience = 50 * 50 * 49 - Mission(0).exp;
        Resource before = Play.Save.resource;
        Finish(Mission(0), true, 100);
        Play.Do("wait 5");
        LevelupAwardConfiguration.LevelupAward[] awards = Play.Setting.levelupAwardConfiguration.levelupAwards;
        Assert.Equal(50, Play.Save.GetLevel());
        // 49 awards for the 49 level-ups from 1 to 50, so index 48 is the one paid. With 100 HP
        // lost the assert expects the mission's cash unscaled.
        Assert.Equal(49, awards.Length);
        Assert.Equal(before.cash + Mission(0).cash + awards[48].cash, Play.Save.resource.cash);
    }
}
