/*
 * Registers the main map level and the announcement popup prefab. The level builder makes the UI
 * root, puts the camera effect on the UI root object and puts GameEntry on its own parentless
 * object. It then gives GameEntry each part the map uses: top bar, map buttons and their mission
 * popup, the bottom button rows, the hidden debug panel, the in-place popups and, through
 * MapPopups.Add, the remaining prefabs. The bottom row and debug panel buttons send to GameEntry's
 * object, while each popup's buttons send to the popup itself. Objects built without a parent set
 * their NGUI layer by hand, because Build.Obj copies a layer only from a parent.
 */
using UnityEngine;

// The main map "GamePanel": GameEntry on "PanelLogic", the top bar, the map's buttons and its popups.
public static class GamePanelLevel
{
    public static void Register()
    {
        Host.RegisterLevel("GamePanel", BuildLevel);
        Host.RegisterPrefab("Gift/Announcement", () =>
        {
            // No parent here, so the next line sets the UI layer.
            AnnouncementDialogCtrl c = Build.Add<AnnouncementDialogCtrl>("Announcement", null);
            c.gameObject.layer = LayerMask.NameToLayer("NGUI");
            c.boxCollider = Build.Obj("Mask", c.transform);
            c.boxCollider.AddComponent<BoxCollider>();
            // The mask covers only the notice's width: the cover behind it takes the touches beside it.
            Build.Cover(c.transform);
            c.label_text1 = Build.Label(c.transform, "Text");
            // The text sits at the top, at y 200, beside the Close button.
            c.label_text1.transform.localPosition = new Vector3(0f, 200f, 0f);
            c.label_text_title_parent = Build.Obj("Contents", c.transform);
            // The row that each line of the notice is copied from.
            c.label_text_contents = new[] { Build.Label(c.label_text_title_parent.transform, "Row") };
            // Inactive, so show lists nothing under Contents until rows exist.
            c.label_text_contents[0].gameObject.SetActive(false);
            // In front of the mask, which the popup sets 15 units towards the camera.
            Build.Button(c.transform, "Close", c.gameObject, "OnClose").transform.localPosition = new Vector3(280f, 200f, -20f);
            return c.gameObject;
        });
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        // The UI camera's image effect (under the UI root, which its Start reads), with its shader and mask.
        GamePanelCameraEffect effect = panel.parent.gameObject.AddComponent<GamePanelCameraEffect>();
        // Either value can be null when no shader or texture of that name exists, or when the
        // asset is not a Texture2D; the effect receives whatever comes back.
        effect.shader = Shader.Find("GamePanelCameraEffect");
        effect.mask = Resources.Load("GamePanelMask", typeof(Texture2D)) as Texture2D;
        GameEntry entry = Build.Add<GameEntry>("PanelLogic", null);
        GameObject e = entry.gameObject;
        // The panel sits under the camera, which sits under the UI Root, so the search upward
        // finds the root built above.
        entry.root = panel.GetComponentInParent<UIRoot>();
        entry.topBarLogic = Prefabs.TopBar(panel);
        entry.topBarLogic.backBtn.gameObject.SetActive(false); // the map is the first screen: no way back
        Prefabs.Music(null);
        Build.Add<CountdownTimer>("CountdownTimer", null);

        entry.mapButtonPanel = Build.Obj("Map", panel).transform;
        GameObject clouds = Build.Obj("Clouds", entry.mapButtonPanel);
        clouds.AddComponent<CloudPanelPosition>();
        clouds.AddComponent<UICloudManager>().originalCloud = Host.Prefab(() =>
        {
            UISprite cloud = Build.Sprite(null, "Cloud", "cloud");
            cloud.transform.localScale = new Vector3(300f, 120f, 1f);
            return cloud.gameObject;
        });
        // Each map button sends OnShowMissionInfo with its missionIndex as the argument, so a
        // typed send needs the mission number as well.
        entry.killAllMapButton = MapButton("KillAllButton", "mapKillAll");
        entry.protectMapButton = MapButton("ProtectButton", "mapProtect");
        entry.bossMapButton = MapButton("BossButton", "mapBoss");
        entry.timeLimitMapButton = MapButton("TimeLimitButton", "mapTimeLimit");
        // In front of the map's buttons and the debug panel's grid.
        entry.missionInfoParent = Build.Obj("MissionInfoParent", panel).transform;
        entry.missionInfoParent.localPosition = new Vector3(0f, 0f, -30f);
        entry.missionInfoObject = Host.Prefab(MissionInfo);
        // Where the in-place special offer popups are parented.
        entry.specialOffParent = Build.Obj("Popups", panel).transform;

        Transform bottom = Build.Obj("Bottom", panel).transform;
        // Each button is named after its function without the leading On, so OnShop gives
        // Bottom/Shop.
        foreach (string f in new[] { "OnShop", "OnWeaponManager", "OnEquipManager", "OnSlot", "OnCasinoTable", "OnTools",
                     "OnPushToBank", "OnPushToBankMap", "OnProfile", "OnEndlessSniper", "OnAnnouncement", "OnDebug",
                     "OnGiftOneMao", "OnGiftBig", "OnGiftSpecialOff" })
            Build.Button(bottom, f.Substring(2), e, f);
        entry.spinnerBtn = Build.Button(bottom, "Spinner", e, "OnSpinner");
        entry.spinnerNewSignObject = Build.Sprite(entry.spinnerBtn.transform, "New", "new").gameObject;
        // Found by the name the loop above gives to OnWeaponManager.
        entry.newSprite = Build.Sprite(bottom.Find("WeaponManager"), "New", "new");
        GameObject rate = Build.Button(bottom, "Rate", e, "OnPressRateBtn");
        // The Rate button has two message senders: this one fires on press and the second fires on
        // release, both to GameEntry's object.
        rate.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
        UIButtonMessage release = rate.AddComponent<UIButtonMessage>();
        release.target = e;
        release.functionName = "OnReleaseRateBtn";
        release.trigger = UIButtonMessage.Trigger.OnRelease;
        entry.dailyTaskBtn = Build.Button(bottom, "DailyTasks", e, "OnDailyTasks");
        entry.dailyTaskBtn.AddComponent<TweenScale>().style = UITweener.Style.PingPong;
        entry.onlineRewardBtn = Build.Button(bottom, "OnlineRewards", e, "OnOnlineRewards");
        entry.onlineRewardBtn.AddComponent<TweenRotation>().style = UITweener.Style.Loop;
        entry.specialOffBtn = Build.Button(bottom, "SpecialOff", e, "OnSpecialOff");
        // Ten a row across the screen, each in a place of its own.
        for (int i = 0; i < bottom.childCount; i++)
        {
            // The row holds 20 buttons at this point: the 15 from the list plus Spinner, Rate,
            // DailyTasks, OnlineRewards and SpecialOff. The 90-wide colliders sit 96 apart from x
            // -432 to 432. For example, i = 12 goes to x -432 + 192 = -240 and y -300 + 50 = -250,
            // in the second row.
            bottom.GetChild(i).GetComponent<BoxCollider>().size = new Vector3(90f, 40f, 1f);
            bottom.GetChild(i).localPosition = new Vector3(-432f + 96f * (i % 10), -300f + 50f * (i / 10), 0f);
        }
        // These are added after the loop, which needs a BoxCollider on every child. They have none
        // and stay at the origin.
        entry.vungleButton = Build.Obj("Vungle", bottom);
        entry.vungleGold = Build.Obj("VungleGold", bottom);
        entry.fromFirstLoadObject = Build.Obj("FromFirstLoad", panel);
        // Starts hidden, so show and Find skip it.
        entry.fromFirstLoadObject.SetActive(false);

        // The debug panel, in front of the map: a grid of 15 buttons a row, one for each mission, and its two buttons.
        entry.debugMissionGameObject = Build.Obj("DebugMissions", panel);
        entry.debugMissionGameObject.transform.localPosition = new Vector3(0f, 0f, -20f);
        UIGrid grid = Build.Add<UIGrid>("Grid", entry.debugMissionGameObject.transform);
        grid.transform.localPosition = new Vector3(-420f, 220f, 0f);
        grid.cellWidth = 60f;
        grid.cellHeight = 40f;
        // Cells are 60 by 40, and the prefab's 56 by 36 colliders leave a 4-unit gap between
        // buttons.
        grid.maxPerLine = 15;
        entry.debugMapButtonPanel = grid.transform;
        Build.Button(entry.debugMissionGameObject.transform, "Reset", e, "OnDebugReset").transform.localPosition = new Vector3(200f, -200f, 0f);
        Build.Button(entry.debugMissionGameObject.transform, "Generate", e, "generateDebugStory").transform.localPosition = new Vector3(320f, -200f, 0f);
        // Inactive, so neither its grid nor its Reset and Generate buttons can be shown, found or
        // sent to until it is activated.
        entry.debugMissionGameObject.SetActive(false);
        entry.mapButton = Host.Prefab(() =>
        {
            GameObject b = Build.Obj("DebugMapButton");
            b.layer = LayerMask.NameToLayer("NGUI");
            b.AddComponent<BoxCollider>().size = new Vector3(56f, 36f, 1f);
            b.AddComponent<DebugMapButton>().label = Build.Label(b.transform, "Label");
            return b;
        });

        entry.newWeaponNotification = NewWeapon(panel, entry);
        entry.profilePanel = Profile(panel);
        entry.luckOfMoneyGameObject = Prefabs.LuckOfMoney();
        entry.panelHint = Host.Prefab(() =>
        {
            GameObject hint = Build.Obj("PanelHint");
            Build.Label(hint.transform, "Text", "Coming soon");
            return hint;
        });
        // Must come after the top bar is set on the entry, because MapPopups.Add reads its gold
        // and cash labels.
        MapPopups.Add(entry, panel);
    }

    static GameObject MapButton(string name, string sprite)
    {
        return Host.Prefab(() =>
        {
            GameObject b = Build.Obj(name);
            b.layer = LayerMask.NameToLayer("NGUI");
            // Square 80 by 80 collider, so a map button takes touches only on its own square.
            b.AddComponent<BoxCollider>().size = new Vector3(80f, 80f, 1f);
            b.AddComponent<UISprite>().spriteName = sprite;
            MapButton m = b.AddComponent<MapButton>();
            m.functionName = "OnShowMissionInfo";
            m.colorChangerSprie = Build.Sprite(b.transform, "Color", "mapButtonColor");
            return b;
        });
    }

    static GameObject MissionInfo()
    {
        MissionInfoController c = Build.Popup<MissionInfoController>("MissionInfo");
        Transform t = c.transform;
        c.missionDescription = Build.Label(t, "Description");
        c.recommendObj = Build.Button(t, "RecommendWeapon", c.gameObject, "OnGotoRecomendWeapon");
        // Set to the right of the description at x 300, clear of the Start and Close row below.
        c.recommendObj.transform.localPosition = new Vector3(300f, 0f, 0f);
        c.recommendWeaponSprite = Build.Sprite(c.recommendObj.transform, "Weapon");
        c.rewardSlotObjects = new GameObject[3];
        c.rewardSlotSprites = new UISprite[3];
        c.rewardSlotLabels = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            c.rewardSlotObjects[i] = Build.Obj("Reward" + i, t);
            c.rewardSlotSprites[i] = Build.Sprite(c.rewardSlotObjects[i].transform, "Sprite");
            c.rewardSlotLabels[i] = Build.Label(c.rewardSlotObjects[i].transform, "Num");
        }
        c.difficultySprites = new UISprite[5];
        // The five difficulty sprites all share the popup's centre.
        for (int i = 0; i < 5; i++) c.difficultySprites[i] = Build.Sprite(t, "Difficulty" + i);
        Build.ButtonRow(Build.Button(t, "Start", c.gameObject, "OnStart"), Build.Button(t, "Close", c.gameObject, "OnClose"));
        return c.gameObject;
    }

    static NewWeaponNotification NewWeapon(Transform panel, GameEntry entry)
    {
        NewWeaponNotification n = PanelPopup<NewWeaponNotification>(panel, "NewWeapon");
        Transform t = n.transform;
        n.gameEntry = entry;
        n.itemSprite = Build.Sprite(t, "Item");
        n.name = Build.Label(t, "Name");
        n.price = Build.Label(t, "Price");
        n.priceSprite = Build.Sprite(t, "PriceSign");
        n.weaponSprite = Build.Sprite(t, "Weapon");
        n.damageLabel = Build.Label(t, "Damage");
        WeaponLevel.StatBars(n);
        n.star = Prefabs.Stars(t);
        Build.ButtonRow(Build.Button(t, "Buy", n.gameObject, "OnBuy"), Build.Button(t, "Close", n.gameObject, "OnClose"));
        // Hidden until the map shows it.
        n.gameObject.SetActive(false);
        return n;
    }

    // A popup that the map shows and hides in place: in front of the map, as the popups it makes are, with its cover.
    public static T PanelPopup<T>(Transform panel, string name) where T : Component
    {
        T popup = Build.Add<T>(name, panel);
        popup.transform.localPosition = new Vector3(0f, 0f, -140f);
        Build.Cover(popup.transform);
        return popup;
    }

    static GameObject Profile(Transform panel)
    {
        ProfileManager p = PanelPopup<ProfileManager>(panel, "Profile");
        Transform t = p.transform;
        // A scale tween on the profile popup itself.
        p.gameObject.AddComponent<TweenScale>();
        p.level = Build.Label(t, "Level");
        p.levelRateProgress = Build.Slider(t, "LevelRate");
        p.missions = Build.Label(t, "Missions");
        p.kills = Build.Label(t, "Kills");
        p.deaths = Build.Label(t, "Deaths");
        p.headshots = Build.Label(t, "Headshots");
        GameObject close = Build.Button(t, "Close", p.gameObject, "OnClose");
        close.AddComponent<UIButtonSoundGobal>().messageName = "PlayButtonBackSound";
        // A single button goes to x 0: 200 × 0 − 100 × 0 gives 0, at y −100.
        Build.ButtonRow(close);
        p.gameObject.SetActive(false);
        return p.gameObject;
    }
}
