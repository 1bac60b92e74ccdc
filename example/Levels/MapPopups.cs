using UnityEngine;

// The main map's popups, made from prefabs when their buttons are touched.
public static class MapPopups
{
    public static void Add(GameEntry entry, Transform panel)
    {
        entry.dailyTaskObject = Host.Prefab(DailyTasks);
        entry.onlineRewardObject = Host.Prefab(() => Build.Add<OnlineRewardsViewController>("OnlineRewards", null).gameObject);
        entry.specialOffObject = Host.Prefab(() => Build.Add<SpecialOffPopupController>("SpecialOff", null).gameObject);
        entry.endlessSniperMissionGameObject = Host.Prefab(() => Build.Add<EndlessSniperMissionViewController>("EndlessSniper", null).gameObject);
        entry.onemaoGiftPanel = Gift(panel, "OneMaoGift");
        entry.bigGiftPanel = Gift(panel, "BigGift");
    }

    static GameObject Gift(Transform panel, string name)
    {
        GameObject g = Build.Add<GiftDialogController>(name, panel).gameObject;
        g.SetActive(false);
        return g;
    }

    static GameObject DailyTasks()
    {
        DailyTaskViewController v = Build.Add<DailyTaskViewController>("DailyTasks", null);
        Transform t = v.transform;
        v.cellParent = Build.Add<UIGrid>("Cells", t).transform;
        v.finishAllTaskLabel = Build.Label(t, "FinishAll");
        v.rewardBtnBg = Build.Sprite(Build.Button(t, "Reward", v.gameObject, "OnReward").transform, "Bg");
        v.goldObject = Build.Sprite(t, "Gold", "gold").gameObject;
        v.cashObject = Build.Sprite(t, "Cash", "cash").gameObject;
        Build.Button(t, "Close", v.gameObject, "OnClose");
        v.cell = Host.Prefab(() =>
        {
            DailyTaskCell c = Build.Add<DailyTaskCell>("Cell", null);
            Transform ct = c.transform;
            c.name = Build.Label(ct, "Name");
            c.rewardObject = Build.Obj("Reward", ct);
            c.rewardSprite = Build.Sprite(c.rewardObject.transform, "Sprite");
            c.rewardLabel = Build.Label(c.rewardObject.transform, "Num");
            c.btn = Build.Button(ct, "Collect", c.gameObject, "Collect");
            c.btnLabel = Build.Label(c.btn.transform, "Label");
            c.process = Build.Label(ct, "Process");
            return c.gameObject;
        });
        return v.gameObject;
    }
}
