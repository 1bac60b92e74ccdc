using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A story mission from the map's briefing to its end: zombies come, shots kill them, the end hands a MissionReward
// to the results level; and the slips on that way.
public class MissionTests
{
    const string Fire = "send \"!!!FPS Player Main\" OnStartFire", Stop = "send \"!!!FPS Player Main\" OnStopFire";

    static void StartMission(int index)
    {
        Play.NewGame();
        LevelController.GetInstance().transmitObject = null;
        PlayerPrefs.SetInt("TutorialOver", 1);
        Play.Briefing(index);
        Play.Do("click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3");
        Assert.Contains(Application.loadedLevelName, new[] { "street", "factory" });
    }

    static SFSM_Sniper_Zombie Story { get { return UnityEngine.Object.FindObjectOfType(typeof(SFSM_Sniper_Zombie)) as SFSM_Sniper_Zombie; } }

    static MissionReward Reward { get { return LevelController.GetInstance().transmitObject as MissionReward; } }

    static FPSPlayer Player { get { return GameObject.Find("FPS Player").GetComponent<FPSPlayer>(); } }

    [Fact]
    public void KillAllMissionFromTheMapEndsInSuccessWithItsKillsHeadshotsAndCash()
    {
        StartMission(2);
        Assert.Contains("Kills: \"0/6\"", Play.Do("show SnipUIManager"));
        MissionReward reward = null;
        for (int i = 0; i < 60 && Application.loadedLevelName == "street"; i++)
        {
            Play.Do(Fire, Stop, "wait 1");
            reward = Reward ?? reward;
        }
        Assert.Equal("Score", Application.loadedLevelName);
        Assert.True(reward.isSuccess);
        Assert.Equal(6, reward.kills);
        Assert.Equal(4, reward.headshots);
        Assert.Equal(6 * 101, reward.resource.cash);
        Assert.Equal(4 * 50, reward.headshotCash);
        Assert.Equal(6, Play.Save.killZombieCount);
    }

    // ZombieAI's attack check was inverted: a far zombie "attacked" at once (the player was hurt from 25 m) and
    // never walked. The story's Run types were stripped in its own zombieTypes a second after the start.
    [Fact]
    public void ZombiesWalkUpAndAPlayerKilledByThemFailsTheMission()
    {
        StartMission(2);
        Play.Do("wait 3");
        Assert.Equal(100f, Player.hitPoints);
        Assert.True(GameObject.FindGameObjectsWithTag("Zombie").Min(z => z.transform.position.z) < 23f);
        Assert.Contains("MaleRunZombie1", Story.zombieTypes);
        Assert.Contains("MaleZombie1", Play.Save.meetZombieTypes);
        Assert.DoesNotContain("MaleRunZombie1", Play.Save.meetZombieTypes);
        for (int i = 0; i < 12 && Reward == null; i++) Play.Do("wait 10");
        Assert.False(Reward.isSuccess);
        Assert.Equal(0f, Player.hitPoints);
        Assert.Contains("Failed [missionFailed]", Play.Do("show SnipUIManager"));
        Assert.Equal(1, Play.Save.deaths);
    }

    // The survivor's StoryController is the player's ("!!!FPS Player Main"); its death fails the mission.
    [Fact]
    public void ZombiesKillingTheSurvivorFailAProtectMission()
    {
        StartMission(3);
        Assert.True(GameObject.Find("!!!FPS Player Main").GetComponent<StoryController>().isProtectMode);
        for (int i = 0; i < 60 && GameObject.Find("Survivor") != null; i++) Play.Do("wait 1");
        Assert.Null(GameObject.Find("Survivor"));
        Assert.Equal(0f, Player.damageHasReceived);
        Assert.False(Reward.isSuccess);
    }

    [Fact]
    public void TheBossWalksTowardsThePlayer()
    {
        Play.NewGame();
        PlayerPrefs.SetInt("TutorialOver", 1);
        LevelController.nextMission = Play.Setting.staticMissionContent.missions[6];
        Commands.Start("street");
        Play.Do("wait 5");
        BossAI boss = UnityEngine.Object.FindObjectOfType(typeof(BossAI)) as BossAI;
        Assert.True(boss.transform.position.z < 22f);
        Assert.DoesNotContain("Kills:", Play.Do("show SnipUIManager"));
    }

    // A level loaded with no mission logged mission.story before its null check.
    [Fact]
    public void AMissionLevelWithoutAMissionStartsNoStory()
    {
        Play.NewGame();
        PlayerPrefs.SetInt("TutorialOver", 1);
        LevelController.nextMission = null;
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { Commands.Start("street"); Play.Do("wait 1"); } finally { Console.SetOut(console); }
        Assert.DoesNotContain("Error", log.ToString());
        Assert.Null(Story);
    }

    // StartMove grew the cross-hair at 4 a second whatever the drag's strength (1.13 after a frame, not 1.5).
    [Fact]
    public void AFastDragSpreadsTheCrossHairAtItsStrength()
    {
        StartMission(2);
        CrossHairManager cross = UnityEngine.Object.FindObjectOfType(typeof(CrossHairManager)) as CrossHairManager;
        Host.Drag(new Vector2(300f, 300f), new Vector2(600f, 300f), 10);
        Host.Frame();
        Host.Frame();
        Assert.Equal(1.5f, cross.rate);
    }
}
