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

    static void StartMission(int index, int ammo = 0, params WeaponConfiguration.ShopItem[] items)
    {
        Play.NewGame();
        LevelController.GetInstance().transmitObject = null;
        PlayerPrefs.SetInt("TutorialOver", 1);
        Play.Setting.mainWeapon.restAmmo += ammo;
        for (int i = 0; i < items.Length; i++)
        {
            Play.Save.itemSlots[1 + i].itemId = items[i].id;
            Play.Setting.rewardItems(items[i], 1);
        }
        Play.Briefing(index);
        Play.Do("click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3");
        Assert.Contains(Application.loadedLevelName, new[] { "street", "factory" });
    }

    static SFSM_Sniper_Zombie Story { get { return UnityEngine.Object.FindObjectOfType(typeof(SFSM_Sniper_Zombie)) as SFSM_Sniper_Zombie; } }

    static MissionReward Reward { get { return LevelController.GetInstance().transmitObject as MissionReward; } }

    static FPSPlayer Player { get { return GameObject.Find("FPS Player").GetComponent<FPSPlayer>(); } }

    // Turns the view onto a point by a drag, as a finger does: at 8 px a frame and more the look turns
    // 0.15 x 0.5 x 4 x 0.475 = 0.1425 degrees a pixel (the default sensitivity).
    static void Aim(Vector3 target)
    {
        Vector3 to = target - Camera.main.transform.position, f = Camera.main.transform.forward;
        int px = (int)Math.Round((Math.Atan2(to.x, to.z) - Math.Atan2(f.x, f.z)) * 180.0 / Math.PI / 0.1425);
        if (Math.Abs(px) >= 8) Play.Do("drag 480 300 " + (480 + px) + " 300 " + Math.Abs(px) / 8, "wait 0.2");
    }

    // Aims at the zombie and fires until it falls or the mission ends.
    static void Shoot(ZombieAI zombie)
    {
        for (int i = 0; i < 100 && zombie.isLive && Reward == null; i++)
        {
            Aim(zombie.transform.position);
            Play.Do(Fire, Stop, "wait 0.4");
        }
    }

    // Shoots the nearest living zombie, then the next, until the mission ends or it has that many kills.
    static void ShootZombies(int kills)
    {
        while (Reward == null && Story.killZombieNum < kills)
        {
            ZombieAI next = UnityEngine.Object.FindObjectsOfType(typeof(ZombieAI)).Cast<ZombieAI>().Where(z => z.isLive)
                .OrderBy(z => z.transform.position.sqrMagnitude).FirstOrDefault();
            if (next == null) Play.Do("wait 0.5");
            else Shoot(next);
        }
    }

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

    // A zombie walks up to the player and attacks only within reach; a drag over the health bar looks around; the
    // story keeps its zombie types, and the save counts only those met so far.
    [Fact]
    public void ZombiesWalkUpAndAPlayerKilledByThemFailsTheMission()
    {
        StartMission(2);
        Play.Do("wait 3");
        Assert.Equal(100f, Player.hitPoints);
        float look = Camera.main.transform.eulerAngles.y;
        Play.Do("drag 340 610 150 610");  // begins on the health bar, which only shows a value: the view turns
        Assert.Equal(1f, GameObject.Find("UI Root/Camera/Panel/SnipUIManager/Hp").GetComponent<UISlider>().sliderValue);
        Assert.NotEqual(look, Camera.main.transform.eulerAngles.y);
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

    // "Against the Clock": ten zombies from three ways within the minute, the player walking ahead meanwhile.
    [Fact]
    public void ATimeLimitMissionIsWonByKillingAllInTimeAndLostWhenTimeRunsOut()
    {
        StartMission(5, 100);
        ShootZombies(10);
        Play.Do("wait 1");
        Assert.True(Reward.isSuccess);
        Assert.Equal(10, Reward.kills);
        Assert.True(Reward.time < 60);

        StartMission(5, 100);
        ShootZombies(9);
        for (int i = 0; i < 70 && Reward == null; i++) Play.Do("wait 1");
        Assert.False(Reward.isSuccess);
        Assert.Equal(60, Reward.time);
        Assert.True(Player.hitPoints > 0f);
    }

    // Story_Boss_1 brings two bosses (Boss, Fat, Boss, Fat). Grenades bring both low; the one that came last falls
    // first: the mission goes on until the other is down too.
    [Fact]
    public void ABossMissionIsWonOnlyWhenNoBossIsLeft()
    {
        StartMission(6, 40, Play.Setting.weaponConfiguration.highGrenade);
        Play.Do("wait 3", "touch 50 350", "wait 0.6", "touch 50 420", "wait 0.6");
        BossAI[] bosses = UnityEngine.Object.FindObjectsOfType(typeof(BossAI)).Cast<BossAI>().OrderBy(b => b.transform.position.x).ToArray();
        Assert.Equal(2, bosses.Length);
        Shoot(bosses[1]);
        Play.Do("wait 1");
        Assert.False(bosses[1].isLive);
        Assert.True(bosses[0].isLive);
        Assert.Null(Reward);
        Assert.DoesNotContain("Success [", Play.Do("show SnipUIManager"));
        Shoot(bosses[0]);
        Play.Do("wait 1");
        Assert.True(Reward.isSuccess);
    }

    // The mission's end takes the HUD's buttons away, the item slots with them.
    [Fact]
    public void AnEndedMissionSpendsNoItem()
    {
        StartMission(2);
        string grenade = Play.Setting.weaponConfiguration.normalGrenade.id;
        Play.Do("touch 50 420", "wait 1");
        Assert.Equal(2, Play.Setting.getPackItemNum(grenade));
        Player.ApplyDamage(new Damage(1000f, null));
        Assert.Contains("Failed [", Play.Do("touch 50 420", "wait 1", "show SnipUIManager"));
        Assert.Equal(2, Play.Setting.getPackItemNum(grenade));
    }

    // The pause panel's cover takes the touch meant for Fire under it.
    [Fact]
    public void APausedGameTakesNoShots()
    {
        StartMission(2);
        Play.Do("touch 50 600", "touch 880 70", "wait 1");
        Assert.Contains("Ammo: \"8/32\"", Play.Do("show SnipUIManager"));
        Play.Do("touch 360 220", "touch 880 70", "wait 1");
        Assert.Contains("Ammo: \"7/32\"", Play.Do("show SnipUIManager"));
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

    // A mission level loaded with no mission starts no story and logs no error.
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

    // A fast drag spreads the cross-hair at once to the drag's strength, not by a fixed 4 a second (1.5 after a frame).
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
