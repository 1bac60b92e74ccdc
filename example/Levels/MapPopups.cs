/*
 * Finishes the main map for GamePanelLevel. Add fills GameEntry's remaining fields, and it must
 * run after the top bar is on the entry, because Pulse reads its labels. Most popups go to
 * GameEntry as prefab builders through Host.Prefab. The gift and weapon offer popups are built in
 * place under the panel by PanelPopup and left inactive. HuaweiEpay and AndroidMessageReceiver are
 * made without a parent, so each is a root named after itself.
 */
using System;
using UnityEngine;

// The main map's popups, made from prefabs when their buttons are touched, the top bar's pulsing money,
// and the objects the Android side sends its messages to.
public static class MapPopups
{
    public static void Add(GameEntry entry, Transform panel)
    {
        // The entry gets the label objects themselves, each carrying a paused scale tween.
        entry.topBarGoldObject = Pulse(entry.topBarLogic.goldLabel);
        entry.topBarCashObject = Pulse(entry.topBarLogic.cashLabel);
        entry.dailyTaskObject = Host.Prefab(DailyTasks);
        entry.onlineRewardObject = Host.Prefab(OnlineRewards);
        entry.specialOffObject = Host.Prefab(SpecialOff);
        entry.endlessSniperMissionGameObject = Host.Prefab(() =>
        {
            EndlessSniperMissionViewController v = Build.Popup<EndlessSniperMissionViewController>("EndlessSniper");
            Build.ButtonRow(Build.Button(v.transform, "Close", v.gameObject, "OnClose"));
            return v.gameObject;
        });
        entry.onemaoGiftPanel = Gift(panel, "OneMaoGift");
        entry.bigGiftPanel = Gift(panel, "BigGift");
        entry.commendweaponPanel = CommendWeapon(panel);
        Build.Add<HuaweiEpay>("HuaweiEpay", null);
        Build.Add<AndroidMessageReceiver>("AndroidMessageReceiver", null);
    }

    static GameObject Pulse(UILabel money)
    {
        // The tween starts 1.3 times larger and lasts half a second. It is disabled, so it does
        // not play until something enables it.
        TweenScale t = money.gameObject.AddComponent<TweenScale>();
        t.from = new Vector3(1.3f, 1.3f, 1f);
        t.duration = 0.5f;
        t.enabled = false;
        return money.gameObject;
    }

    static GameObject Gift(Transform panel, string name)
    {
        // The popup's own object is the target of both its buttons.
        GameObject g = GamePanelLevel.PanelPopup<GiftDialogController>(panel, name).gameObject;
        Build.ButtonRow(Build.Button(g.transform, "Buy", g, "OnBuy"), Build.Button(g.transform, "Close", g, "OnClose"));
        g.SetActive(false);
        return g;
    }

    // The weapon offer: its model and the camera that shows it, name, damage, the four bars on their cell-sized backgrounds, price and buttons.
    static GameObject CommendWeapon(Transform panel)
    {
        CommendWeaponDialogCtrl c = GamePanelLevel.PanelPopup<CommendWeaponDialogCtrl>(panel, "CommendWeapon");
        GameObject g = c.gameObject;
        // Deactivated before its children are built, so components added under it wait for their
        // Awake until the popup is shown.
        g.SetActive(false);
        Transform t = g.transform;
        c.weaponname = Build.Sprite(t, "Name");
        c.damage = Build.Label(t, "Damage", "0").gameObject.AddComponent<WeaponDamageAnimation>();
        c.weaponDes = Build.Label(t, "Description");
        // Each bar is paired with its background sprite for the same stat.
        c.ap_accute = Build.Sprite(t, "AccBar", "bar");
        c.ag_accute_bg = Build.Sprite(t, "AccBg", "barBg");
        c.fp_fire = Build.Sprite(t, "FireBar", "bar");
        c.fg_fire_bg = Build.Sprite(t, "FireBg", "barBg");
        c.rp_replace = Build.Sprite(t, "ReloadBar", "bar");
        c.rg_replace_bg = Build.Sprite(t, "ReloadBg", "barBg");
        c.cp_clip = Build.Sprite(t, "ClipBar", "bar");
        c.cg_clip_bg = Build.Sprite(t, "ClipBg", "barBg");
        c.featureObject = Build.Obj("Feature", t);
        c.btn_buy = Build.Button(t, "Buy", g, "OnBuy");
        c.money_label = Build.Label(c.btn_buy.transform, "Price");
        c.btn_equipped = Build.Button(t, "Equip", g, "OnEquipped");
        Build.Label(c.btn_equipped.transform, "Label", "EQUIP");
        // Buy and Equip, one shown at a time, share a place; Close has its own.
        Build.ButtonRow(c.btn_buy, Build.Button(t, "Close", g, "OnClose"));
        // ButtonRow put Buy at x -100, y -100, and Equip takes that same spot.
        c.btn_equipped.transform.localPosition = c.btn_buy.transform.localPosition;
        c.weapon3dctrl = Build.Add<WeaponUI3DController>("Weapon3D", t);
        c.weapon3dctrl.camera = Build.MainCamera(t);
        // One inactive box per configured weapon, named after it. ConvertAll keeps the order, so
        // box i belongs to weapon i. This reads the game settings at build time.
        c.weapon3dctrl.BoxColliders = Array.ConvertAll(GameSetting.GetInstance().weaponConfiguration.weapons, w =>
        {
            GameObject box = Build.Obj(w.name, c.weapon3dctrl.transform);
            box.SetActive(false);
            box.AddComponent<WeaponUIBlink>();
            box.AddComponent<AsyncLoadWeapon>();
            return box;
        });
        return g;
    }

    static GameObject OnlineRewards()
    {
        OnlineRewardsViewController v = Build.Popup<OnlineRewardsViewController>("OnlineRewards");
        Transform t = v.transform;
        v.stepLabel = Build.Label(t, "Step");
        v.timeLabel = Build.Label(t, "Time");
        v.goldLabel = Build.Label(t, "Gold");
        v.cashLabel = Build.Label(t, "Cash");
        // The single Close button sits centred at y -100.
        Build.ButtonRow(Build.Button(t, "Close", v.gameObject, "OnClose"));
        return v.gameObject;
    }

    static GameObject SpecialOff()
    {
        SpecialOffPopupController v = Build.Popup<SpecialOffPopupController>("SpecialOff");
        Transform t = v.transform;
        v.nameLabel = Build.Label(t, "Name");
        v.goldLabel = Build.Label(t, "Gold");
        v.cashLabel = Build.Label(t, "Cash");
        v.buyMoneyLabel = Build.Label(t, "Price");
        Build.ButtonRow(Build.Button(t, "Buy", v.gameObject, "OnBuy"), Build.Button(t, "Close", v.gameObject, "OnClose"));
        return v.gameObject;
    }

    static GameObject DailyTasks()
    {
        DailyTaskViewController v = Build.Popup<DailyTaskViewController>("DailyTasks");
        Transform t = v.transform;
        // The rows side by side above the popup's Reward and Close, each Collect in a place of its own.
        v.cellParent = Build.Add<UIGrid>("Cells", t).transform;
        v.cellParent.localPosition = new Vector3(-200f, 100f, 0f);
        v.finishAllTaskLabel = Build.Label(t, "FinishAll");
        GameObject reward = Build.Button(t, "Reward", v.gameObject, "OnReward");
        v.rewardBtnBg = Build.Sprite(reward.transform, "Bg");
        v.goldObject = Build.Sprite(t, "Gold", "gold").gameObject;
        v.cashObject = Build.Sprite(t, "Cash", "cash").gameObject;
        // Reward goes to x -100 and Close to x 100.
        Build.ButtonRow(reward, Build.Button(t, "Close", v.gameObject, "OnClose"));
        v.cell = Host.Prefab(() =>
        {
            DailyTaskCell c = Build.Add<DailyTaskCell>("Cell", null);
            // Built without a parent, so the layer that the UI camera's masks need is set by hand.
            c.gameObject.layer = LayerMask.NameToLayer("NGUI");
            Transform ct = c.transform;
            c.name = Build.Label(ct, "Name");
            c.rewardObject = Build.Obj("Reward", ct);
            c.rewardSprite = Build.Sprite(c.rewardObject.transform, "Sprite");
            c.rewardLabel = Build.Label(c.rewardObject.transform, "Num");
            // Collect sends to the cell itself, so each row's own DailyTaskCell handles its
            // button.
            c.btn = Build.Button(ct, "Collect", c.gameObject, "Collect");
            c.btnLabel = Build.Label(c.btn.transform, "Label");
            c.process = Build.Label(ct, "Process");
            return c.gameObject;
        });
        return v.gameObject;
    }
}
