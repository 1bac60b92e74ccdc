using UnityEngine;

// The mission levels "street" and "factory": the player ("!!!FPS Player Main") with its camera and weapons, the HUD
// ("SnipUIManager"), the look target and the tutorials' root; the stories "Story/<story>" of the mission table and
// the zombies "Zombies/<type>" they bring. The player stands at the origin looking down +z; zombies come from ahead.
public static class MissionLevel
{
    static readonly string[] zombieTypes = { "MaleZombie1", "FemaleZombie1", "MaleRunZombie1", "FatZombie1", "BossZombie1" };

    public static void Register()
    {
        Host.RegisterLevel("street", BuildLevel);
        Host.RegisterLevel("factory", BuildLevel);
        Story("Tutorials_Story_0", SFSM_Sniper_Zombie.StoryType.KillAll, SFSM_Sniper_Zombie.StoryEnemyType.Normal, 10, "MaleZombie1");
        Story("Tutorials_Story_1", SFSM_Sniper_Zombie.StoryType.KillAll, SFSM_Sniper_Zombie.StoryEnemyType.Normal, 8, "MaleZombie1", "FemaleZombie1");
        Story("Story_KillAll_1", SFSM_Sniper_Zombie.StoryType.KillAll, SFSM_Sniper_Zombie.StoryEnemyType.Normal, 6, "MaleZombie1", "FemaleZombie1", "MaleRunZombie1");
        Story("Story_Boss_1", SFSM_Sniper_Zombie.StoryType.KillAll, SFSM_Sniper_Zombie.StoryEnemyType.Boss, 4, "BossZombie1", "FatZombie1");
        Story("Story_Protect_1", SFSM_Sniper_Zombie.StoryType.TimeLimit, SFSM_Sniper_Zombie.StoryEnemyType.Protect, 10, "MaleZombie1", "FemaleZombie1");
        Story("Story_TimeLimit_1", SFSM_Sniper_Zombie.StoryType.TimeLimit, SFSM_Sniper_Zombie.StoryEnemyType.Normal, 10, "MaleRunZombie1", "FatZombie1");
        foreach (string type in zombieTypes)
        {
            string t = type;
            Host.RegisterPrefab("Zombies/" + t, () => Zombie(t));
        }
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        panel.root.position = new Vector3(0f, -1000f, 0f);
        Build.Obj("LookAtTarget").transform.position = new Vector3(0f, 1.6f, 30f);
        GameObject ground = Build.Obj("Ground");
        ground.layer = LayerMask.NameToLayer("World Collision");
        BoxCollider floor = ground.AddComponent<BoxCollider>();
        floor.center = new Vector3(0f, -0.6f, 0f);
        floor.size = new Vector3(200f, 1f, 200f);

        GameObject main = Build.Obj("!!!FPS Player Main");
        PlayerPropsManager props = main.AddComponent<PlayerPropsManager>();
        StoryController story = main.AddComponent<StoryController>();
        props.audioSource = main.AddComponent<AudioSource>();
        props.musicSource = Build.Add<AudioSource>("Music", main.transform);
        props.musicSource.loop = true;
        props.missionEffectSource = Build.Add<AudioSource>("MissionEffect", main.transform);
        props.scenMusic = new[] { Resources.Load("audio/scen", typeof(AudioClip)) as AudioClip };
        GameObject player = Build.Obj("FPS Player", main.transform);
        player.tag = "Player";
        props.fPSPlayer = player.AddComponent<FPSPlayer>();
        player.AddComponent<FPSRigidBodyWalker>();
        player.AddComponent<Ironsights>();
        Camera camera = Build.MainCamera(main.transform);
        camera.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        camera.gameObject.AddComponent<CameraBoom>().weaponCamera = camera.gameObject;
        SmoothMouseLook look = camera.gameObject.AddComponent<SmoothMouseLook>();
        look.useLookAtTarget = true;
        look.lookAtTarget = GameObject.Find("LookAtTarget").transform;
        look.ignoreCamera = panel.parent.GetComponent<Camera>();
        props.smoothMouseLook = look;
        GameObject weapons = Build.Obj("FPS Weapons", camera.transform);
        // Held below the eyes: a grenade's aim (a ray from here) meets a zombie's body, not its head.
        weapons.transform.localPosition = new Vector3(0f, -0.3f, 0f);
        props.playerWeapons = weapons.AddComponent<PlayerWeapons>();
        props.playerWeapons.weaponObjects = new GameObject[0];
        weapons.AddComponent<WeaponBehavior>();

        SnipUIManager ui = Build.Add<SnipUIManager>("SnipUIManager", panel);
        Transform u = ui.transform;
        props.snipUIManager = story.snipUIManager = ui;
        ui.playerPropsManager = props;
        ui.crossHairManager = Build.Add<CrossHairManager>("CrossHair", u);
        ui.crossHairManager.bars = new CrossHairBar[4];
        for (int i = 0; i < 4; i++)
        {
            ui.crossHairManager.bars[i] = Build.Add<CrossHairBar>("Bar" + i, ui.crossHairManager.transform);
            ui.crossHairManager.bars[i].gameObject.AddComponent<UISprite>().spriteName = "crossHair";
            ui.crossHairManager.bars[i].transform.localPosition = Quaternion.Euler(0f, 0f, 90f * i) * new Vector3(20f, 0f, 0f);
        }
        // The bars at the top left, beside Pause, leaving the middle of the screen to the aim.
        ui.hpSlider = Build.Slider(u, "Hp");
        ui.hpSlider.transform.localPosition = new Vector3(-240f, 290f, 0f);
        ui.proofSlider = Build.Slider(u, "Proof");
        ui.proofSlider.transform.localPosition = new Vector3(-240f, 260f, 0f);
        ui.ammoLabel = Build.Label(u, "Ammo");
        ui.fireRateLabel = Build.Label(u, "FireRate");
        ui.weaponSprite = Build.Sprite(u, "Weapon");
        ui.killLabel = Build.Label(u, "Kills");
        ui.killStreakLabel = Build.Label(u, "KillStreak");
        ui.timeLabel = Build.Label(u, "Time");
        ui.headShotLabel = Build.Label(u, "HeadShot");
        ui.hurtLabel = Build.Label(u, "Hurt");
        ui.hurtSprite = Build.Sprite(u, "HurtSign", "hurt");
        ui.bitSprite = Build.Sprite(u, "Bit", "bit");
        ui.hurtSprite.alpha = ui.bitSprite.alpha = 0f;
        ui.clawController = Build.Add<ClawController>("Claw", u);
        ui.clawController.sprite = ui.clawController.gameObject.AddComponent<UISprite>();
        ui.clawController.sprite.spriteName = "claw";
        ui.clawController.sprite.alpha = 0f;
        ui.clawController.speed = 1f;
        SplashBloodController bloods = ui.gameObject.AddComponent<SplashBloodController>();
        bloods.bloods = new SplashBlood[3];
        for (int i = 0; i < 3; i++)
        {
            bloods.bloods[i] = Build.Add<SplashBlood>("Blood" + i, u);
            UISprite blood = bloods.bloods[i].gameObject.AddComponent<UISprite>();
            blood.spriteName = "blood";
            blood.alpha = 0f;
            bloods.bloods[i].speed = 1f;
        }
        ui.touchObject = Build.Obj("Touch", u);
        ui.successSignObject = Build.Sprite(u, "Success", "missionSuccess").gameObject;
        ui.successSignObject.SetActive(false);
        ui.failedSignObject = Build.Sprite(u, "Failed", "missionFailed").gameObject;
        ui.failedSignObject.SetActive(false);
        ui.missionNotificationController = Build.Add<MissionNotificationController>("MissionWords", u);
        ui.missionNotificationController.originalObject = Host.Prefab(() =>
        {
            UILabel word = Build.Label(null, "Word");
            word.gameObject.AddComponent<TypewriterEffect>();
            word.gameObject.AddComponent<LabelColorChanger>();
            word.gameObject.AddComponent<MissionNotificationWord>();
            return word.gameObject;
        });
        ui.warningWord = Build.Add<MissionWarningWord>("Warning", u);
        ui.warningWord.label = Build.Label(ui.warningWord.transform, "Word");
        ui.warningWord.warningSprite = Build.Sprite(ui.warningWord.transform, "Sign", "warning");
        ui.warningWord.gameObject.SetActive(false);
        NewZombieTypeController newZombies = Build.Add<NewZombieTypeController>("NewZombieType", u);
        newZombies.snipUIManager = ui;
        ui.newZombieTypeController = newZombies;
        newZombies.originalItem = Host.Prefab(() => Build.Sprite(null, "Zombie").gameObject);
        newZombies.grid = Build.Add<UIGridMid>("Grid", newZombies.transform);
        // Like the pause panel: in front of the HUD, its cover takes the touches meant for the HUD.
        newZombies.transform.localPosition = new Vector3(0f, 0f, -4f);
        Build.Cover(newZombies.transform);
        Build.Button(newZombies.transform, "Continue", newZombies.gameObject, "OnContinue").transform.localPosition = new Vector3(0f, -150f, 0f);
        newZombies.gameObject.SetActive(false);
        ui.pauseManager = Pause(u);
        ui.gameObject.AddComponent<TimeFreezeFXController>().sprites = new[] { Build.Sprite(u, "TimeFreeze", "timeFreeze") };
        // The buttons that setTouchDisable hides when the mission ends: the item slots, Pause, Fire, Reload, Swap, Aim.
        Transform touch = ui.touchObject.transform;
        ui.itemSlots = new SnipUIItemSlot[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject b = Build.Obj("Item" + i, touch);
            b.transform.localPosition = new Vector3(-430f, 100f - 70f * i, 0f);
            ui.itemSlots[i] = b.AddComponent<SnipUIItemSlot>();
            Build.Button(b.transform, "Button", b, "OnItemClick");
            ui.itemSlots[i].label = Build.Label(b.transform, "Num");
            ui.itemSlots[i].sprite = Build.Sprite(b.transform, "Sprite");
        }
        ui.itemSlots[1].gameObject.AddComponent<CheckHealthRecoverBtn>();
        ui.button1Clip = ui.button2Clip = ui.buttonBackClip = Resources.Load("audio/button", typeof(AudioClip)) as AudioClip;
        HudButton(touch, "Pause", ui.gameObject, "OnPause", -430f, 280f);
        GameObject fire = HudButton(touch, "Fire", main, "OnStartFire", 400f, -250f);
        fire.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
        UIButtonMessage release = fire.AddComponent<UIButtonMessage>();
        release.target = main;
        release.functionName = "OnStopFire";
        release.trigger = UIButtonMessage.Trigger.OnRelease;
        HudButton(touch, "Reload", main, "OnReload", 400f, -170f);
        HudButton(touch, "Swap", main, "OnSwipWeapon", 400f, -90f);
        ui.leftHandAimButtons = new[] { fire.transform, HudButton(touch, "Aim", main, "OnAim", 280f, -250f).transform };

        // The tutorials' root overlaps the HUD's and its camera receives both layers: the game mutes the HUD's own camera
        // for the mission, so the HUD takes touches here between and after the steps. A step lies just behind the HUD: its
        // button (which the game moves onto the "Tutorials" layer) takes a touch before the step's mask, and the step's
        // covers, in front of the HUD's other buttons, stop theirs.
        Transform tutorials = Build.Root("PlayerTutorials");
        tutorials.root.position = panel.root.position;
        tutorials.localPosition = new Vector3(0f, 0f, 1f);
        int layers = (1 << LayerMask.NameToLayer("NGUI")) | (1 << LayerMask.NameToLayer("Tutorials"));
        tutorials.parent.GetComponent<Camera>().cullingMask = layers;
        tutorials.parent.GetComponent<UICamera>().eventReceiverMask = layers;
        tutorials.root.gameObject.AddComponent<PlayerTutorialsController>().parent = tutorials;
    }

    static GameObject HudButton(Transform parent, string name, GameObject target, string function, float x, float y)
    {
        GameObject b = Build.Button(parent, name, target, function);
        b.transform.localPosition = new Vector3(x, y, 0f);
        return b;
    }

    static SnipUIPauseManager Pause(Transform parent)
    {
        SnipUIPauseManager p = Build.Add<SnipUIPauseManager>("PauseUI_C", parent);
        GameObject g = p.gameObject;
        g.SetActive(false);
        // In front of the HUD, its cover takes the touches meant for the HUD; step 25's mask comes between the two.
        p.transform.localPosition = new Vector3(0f, 0f, -4f);
        Build.Cover(p.transform, 2f);
        p.sensitivitySlider = Build.Slider(p.transform, "Sensitivity");
        p.sensitivitySlider.transform.localPosition = new Vector3(0f, 150f, 0f);
        p.sensitivitySlider.gameObject.AddComponent<BoxCollider>().size = new Vector3(200f, 20f, 1f);
        p.sensitivitySlider.thumb = Build.Sprite(p.sensitivitySlider.transform, "Thumb", "thumb").transform;
        p.soundOnObject = Build.Sprite(Build.Button(p.transform, "Sound", g, "OnSoundClick").transform, "On", "soundOn").gameObject;
        p.musicOnObject = Build.Sprite(Build.Button(p.transform, "Music", g, "OnMusicClick").transform, "On", "musicOn").gameObject;
        Build.Button(p.transform, "LeftHandAim", g, "OnLeftHandAimClick");
        Build.Button(p.transform, "Continue", g, "OnContinueClick");
        Build.Button(p.transform, "Exit", g, "OnExitClick");
        // Apart on the panel, each button takes its own touch.
        p.transform.Find("Sound").localPosition = new Vector3(-200f, 50f, 0f);
        p.transform.Find("Music").localPosition = new Vector3(0f, 50f, 0f);
        p.transform.Find("LeftHandAim").localPosition = new Vector3(200f, 50f, 0f);
        p.transform.Find("Continue").localPosition = new Vector3(-120f, -100f, 0f);
        p.transform.Find("Exit").localPosition = new Vector3(120f, -100f, 0f);
        return p;
    }

    // A story: spawn points ahead of the player (the first on the line of sight), the mission's numbers.
    static void Story(string name, SFSM_Sniper_Zombie.StoryType type, SFSM_Sniper_Zombie.StoryEnemyType enemy, int total, params string[] zombies)
    {
        Host.RegisterPrefab("Story/" + name, () =>
        {
            GameObject go = Build.Obj(name);
            SFSM_Sniper_Zombie sm = go.AddComponent<SFSM_Sniper_Zombie>();
            sm.enabled = false;
            sm.storyType = type;
            sm.storyEnemyType = enemy;
            sm.zombieTypes = zombies;
            sm.totalZombieNum = total;
            // The tutorials bring their zombies one at a time from far down the street: the HUD takes no touch while a step
            // shows, and the player lives through the steps.
            bool tutorial = name.StartsWith("Tutorials");
            if (tutorial) sm.maxZombieNum = 1;
            sm.initLookAtTargetPosition = new Vector3(0f, 1.6f, 30f);
            float[] xs = enemy == SFSM_Sniper_Zombie.StoryEnemyType.Normal && type == SFSM_Sniper_Zombie.StoryType.KillAll ? new[] { 0f } : new[] { 0f, -6f, 6f };
            sm.spawnPoints = new Transform[xs.Length];
            for (int i = 0; i < xs.Length; i++)
            {
                sm.spawnPoints[i] = Build.Obj("Spawn" + i, go.transform).transform;
                sm.spawnPoints[i].position = new Vector3(xs[i], 0f, tutorial ? 90f : 25f);
                sm.spawnPoints[i].rotation = Quaternion.Euler(0f, 180f, 0f);
            }
            if (enemy == SFSM_Sniper_Zombie.StoryEnemyType.Protect) Protect(go.transform);
            if (type == SFSM_Sniper_Zombie.StoryType.TimeLimit && enemy == SFSM_Sniper_Zombie.StoryEnemyType.Normal)
                Path<CharacterPathController>(go.transform, "PlayerWalk", 0f, 2f, Vector3.zero, new Vector3(0f, 0f, 3f));
            return go;
        });
    }

    // The survivor crossing the street with its hp sign, and the view turned to it at the start.
    static void Protect(Transform story)
    {
        GameObject npc = Build.Obj("Survivor", story);
        npc.tag = "Survivor";
        npc.transform.position = new Vector3(-3f, 0f, 12f);
        npc.AddComponent<BoxCollider>().size = new Vector3(0.8f, 3.4f, 0.5f);
        ProtectTarget target = npc.AddComponent<ProtectTarget>();
        NumGroupSign sign = Build.Add<NumGroupSign>("HpSign", npc.transform);
        sign.transform.localPosition = new Vector3(0f, 2.2f, 0f);
        Material digit = new Material(Shader.Find("NumSign"));
        NumSign[] digits = new NumSign[6];
        for (int i = 0; i < 6; i++)
        {
            digits[i] = Build.Add<NumSign>("Num" + i, sign.transform);
            digits[i].gameObject.AddComponent<MeshRenderer>().sharedMaterial = digit;
            digits[i].material = digit;
        }
        sign.num11 = digits[0]; sign.num21 = digits[1]; sign.num22 = digits[2];
        sign.num31 = digits[3]; sign.num32 = digits[4]; sign.num33 = digits[5];
        target.numGroupSign = sign;
        Path<ProtectTargetPathController>(story, "SurvivorPath", 1f, 60f, npc.transform.position, new Vector3(3f, 0f, 12f)).target = npc.transform;
        Path<ViewPointController>(story, "LookAtSurvivor", 0f, 1f, new Vector3(0f, 1.6f, 30f), new Vector3(-3f, 1.6f, 12f));
    }

    static T Path<T>(Transform story, string name, float start, float end, params Vector3[] nodes) where T : SZEvent
    {
        GameObject go = Build.Obj(name, story);
        iTweenPath path = go.AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes.AddRange(nodes);
        T e = go.AddComponent<T>();
        e.startTime = start;
        e.endTime = end;
        return e;
    }

    // A zombie: body and head colliders on the "Zombie" layer. Types differ in height (the head's centre), speed
    // and hp: the line of sight (1.6) meets the male's and the fat one's head, the female's and the boss's body.
    static GameObject Zombie(string type)
    {
        bool boss = type.StartsWith("Boss");
        GameObject go = Build.Obj(type);
        go.tag = "Zombie";
        go.layer = LayerMask.NameToLayer("Zombie");
        ZombieAI ai = boss ? go.AddComponent<BossAI>() : go.AddComponent<ZombieAI>();
        ai.mRenderer = go.AddComponent<MeshRenderer>();
        float height = type.StartsWith("Female") ? 1.85f : type.StartsWith("Fat") ? 1.65f : 1.6f;
        ai.moveSpeed = type.Contains("Run") ? 2f : 1f;
        if (boss)
        {
            ai.hp = 1000f;
            ai.attackPoint = 5f;
            height = 2.3f;
        }
        BoxCollider body = Build.Add<BoxCollider>("Body", go.transform);
        body.size = new Vector3(0.8f, height - 0.15f, 0.5f);
        body.center = new Vector3(0f, (height - 0.15f) / 2f, 0f);
        body.gameObject.AddComponent<ZombieBody>().zombieAI = ai;
        // The head sits at its height, so growing it (head largen) grows it around itself.
        SphereCollider head = Build.Add<SphereCollider>("Head", go.transform);
        head.radius = 0.15f;
        head.transform.localPosition = new Vector3(0f, height, 0f);
        head.gameObject.AddComponent<ZombieHead>().zombieAI = ai;
        return go;
    }
}
