/*
 * Tests item use in the street mission that briefing 2 opens. Mission starts a new game and fills
 * HUD slot i with items[i], giving one of each. It then presses the briefing's Start and returns
 * the player's PlayerPropsManager. Use taps a slot and returns what show prints for that slot 0.6
 * s later, so a test can look for the slot's Num label. Zombie places a still or slow zombie with
 * 10000 hp, so each effect can be read as a drop from 10000, as a movement over a second, or as a
 * head scale.
 */
using UnityEngine;
using Xunit;

// The items used from the mission HUD's slots ("SnipUIManager/Touch/Item<i>/Button") in "Clear Out 2" (street), whose
// zombies come from z = 25 down the line of sight; the player stands at the origin looking down +z.
public class ItemTests
{
    static WeaponConfiguration Config { get { return Play.Setting.weaponConfiguration; } }

    static PlayerPropsManager Mission(params WeaponConfiguration.ShopItem[] items)
    {
        // Cleared before NewGame, so nothing left in transmitObject by an earlier test reaches
        // this mission.
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        for (int i = 0; i < items.Length; i++)
        {
            // Slot i holds items[i], so Use(i) spends the i-th item passed in.
            Play.Save.itemSlots[i].itemId = items[i].id;
            Play.Setting.rewardItems(items[i], 1);
        }
        Play.Briefing(2);
        // The 1.5 s wait lets the level load before the player object is looked up.
        Play.Do("click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 1.5");
        return GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();
    }

    static string Use(int slot)
    {
        return Play.Do("click SnipUIManager/Touch/Item" + slot + "/Button", "wait 0.6", "show SnipUIManager/Touch/Item" + slot);
    }

    // A zombie standing at (x, 0, z) that no grenade kills.
    static ZombieAI Zombie(float x, float z, float speed = 0f)
    {
        // A yaw of 180 degrees turns the zombie to face the player at the origin, who looks down
        // +z.
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("Zombies/MaleZombie1"), new Vector3(x, 0f, z), Quaternion.Euler(0f, 180f, 0f));
        ZombieAI ai = go.GetComponent<ZombieAI>();
        ai.moveSpeed = speed;
        Host.Frame();
        // Set after a frame has run, so 10000 is the hp the tests subtract from.
        ai.hp = 10000f;
        return ai;
    }

    static float Angle(ZombieAI zombie, Vector3 target)
    {
        Vector3 to = target - zombie.transform.position;
        // Height is dropped, so only the turn in the ground plane counts: 0 means facing the
        // target.
        to.y = 0f;
        return Vector3.Angle(zombie.transform.forward, to);
    }

    [Fact]
    public void HealthRecoverHealsOnceNotAtFullHpAndItsEmptySlotTakesNothing()
    {
        Mission();
        FPSPlayer player = GameObject.Find("FPS Player").GetComponent<FPSPlayer>();
        GameObject slot = GameObject.Find("SnipUIManager/Touch/Item1");
        // At full hp the use spends nothing, so the pack still holds 1.
        Use(1);
        Assert.Equal(1, Play.Setting.getPackItemNum(Config.healthRecover.id));

        // 75 damage leaves 25 hp, and the usable slot grows past its rest scale.
        player.ApplyDamage(new Damage(75f, null));
        Play.Do("wait 0.2");
        Assert.True(slot.transform.localScale.x > 1.05f);
        string screen = Use(1);
        Assert.Equal(100f, player.hitPoints);
        Assert.DoesNotContain("Item1/Num", screen);
        Assert.False(slot.GetComponent<SnipUIItemSlot>().itemEable);

        // 50 damage with the slot now empty: the tap heals nothing and hp stays 50.
        player.ApplyDamage(new Damage(50f, null));
        Use(1);
        Assert.Equal(50f, player.hitPoints);
        Play.Setting.refreshGameSetting();
        Assert.Equal(0, Play.Setting.getPackItemNum(Config.healthRecover.id));
    }

    // A shot passing 0.2 beside a head (radius 0.15) meets it only while head largen (x 1.7) lasts: the head grows
    // around itself.
    [Fact]
    public void AShotBesideAHeadHitsItOnlyWhenHeadsAreLarge()
    {
        Mission(Config.headLargen);
        // 0.2 off the shot line misses a 0.15 head, but 1.7 x 0.15 = 0.255 reaches it. The one
        // burst then takes 5 x 30 = 150.
        ZombieAI zombie = Zombie(0.2f, 10f);
        const string fire = "send \"!!!FPS Player Main\" OnStartFire", stop = "send \"!!!FPS Player Main\" OnStopFire";
        Play.Do(fire, stop, "wait 0.5");
        Assert.Equal(10000f, zombie.hp);
        Use(0);
        Play.Do(fire, stop, "wait 0.5");
        Assert.Equal(10000f - 5 * 30f, zombie.hp);
    }

    [Fact]
    public void GrenadesHurtTheZombiesInTheirRangeAndTheBurnFallsOffFromTheCentre()
    {
        Mission(Config.normalGrenade, Config.highGrenade, Config.burnGrenade);
        // The target is hit directly. The near zombie is 6 from it and the far one 9, so they
        // probe the blast range.
        ZombieAI target = Zombie(0f, 6f), near = Zombie(6f, 6f), far = Zombie(-9f, 6f);
        Use(0);
        // The normal grenade does 300 out to 6 but not to 9; 3 remain in the pack.
        Assert.Equal(new[] { 9700f, 9700f, 10000f }, new[] { target.hp, near.hp, far.hp });
        Assert.Equal(3, Play.Setting.getPackItemNum(Config.normalGrenade.id));

        string screen = Use(1);
        // The high grenade does 600 to all three, 9 included, and its single unit is gone.
        Assert.Equal(new[] { 9100f, 9100f, 9400f }, new[] { target.hp, near.hp, far.hp });
        Assert.DoesNotContain("Item1/Num", screen);

        Use(2);
        float centre = 9100f - target.hp, edge = 9100f - near.hp;
        Assert.InRange(centre, 55f, 60f);
        Assert.InRange(edge, 33f, 40f);
        Assert.Equal(9400f, far.hp);
        Assert.Equal(0, Play.Setting.getPackItemNum(Config.burnGrenade.id));

        // The burn grenade is used up, so this tap adds no second BurnGrenade and no damage.
        Use(2);
        Assert.Single(Object.FindObjectsOfType(typeof(BurnGrenade)));
        Assert.Equal(centre, 9100f - target.hp);
        Assert.Equal(0, Play.Setting.getPackItemNum(Config.burnGrenade.id));
    }

    [Fact]
    public void TimeFreezeAndBigHeadsLastTheirDurationAndTheDecoyDrawsZombiesUntilBroken()
    {
        PlayerPropsManager props = Mission(Config.timeFreeze, Config.headLargen, Config.zombieAttractTarget);
        ZombieAI zombie = Zombie(6f, 14f, 1f);
        Transform head = zombie.transform.Find("Head");
        Use(0);
        Use(1);
        float z = zombie.transform.position.z;
        Play.Do("wait 1");
        // Moving 0.3 to 0.45 in a second at speed 1 shows the freeze slowing the zombie.
        Assert.InRange(zombie.transform.position.z - z, -0.45f, -0.3f);
        Assert.Equal(1.7f, head.localScale.x, 3);
        Assert.Equal(0, Play.Setting.getPackItemNum(Config.timeFreeze.id));
        Assert.Equal(0, Play.Setting.getPackItemNum(Config.headLargen.id));

        Play.Do("wait 9.5");
        z = zombie.transform.position.z;
        Play.Do("wait 1");
        // About 10.5 s later it moves 0.75 to 1 a second again, and the head is back to scale 1.
        Assert.InRange(zombie.transform.position.z - z, -1f, -0.75f);
        Assert.Equal(1f, head.localScale.x, 3);

        Use(2);
        GameObject decoy = props.zombieAttractTarget.gameObject;
        Play.Do("wait 0.5");
        Assert.True(Angle(zombie, decoy.transform.position) < 2f);
        decoy.SendMessage("ApplyDamage", new Damage(300f, null));
        Play.Do("wait 0.5");
        // 300 damage breaks the decoy and clears the field, and the zombie turns back to the
        // player at the origin.
        Assert.Null(props.zombieAttractTarget);
        Assert.True(Angle(zombie, Vector3.zero) < 2f);
    }
}
