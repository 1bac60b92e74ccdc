/*
 * Builds the results screen in code. BuildLevel makes one ScoreController and hands it every
 * widget it drives through its fields, so the controller looks nothing up by name. The reward
 * slots and the continue sign are grouped under "Down". Every counting label comes from Counter.
 * The level-up popup is made last, placed in front and left inactive.
 */
using UnityEngine;

// The results level "Score": ScoreController's sliding rows (time, kills, headshots, experience), the reward slots,
// the touch to continue and the level-up popup.
public static class ScoreLevel
{
    public static void Register()
    {
        Host.RegisterLevel("Score", BuildLevel);
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        ScoreController s = Build.Add<ScoreController>("Score", panel);
        s.root = panel.GetComponentInParent<UIRoot>();
        // The collider is widened to 960 by 640, so a touch over that whole area sends OnClose to
        // the controller, not only a touch on a button-sized patch.
        Build.Button(panel, "Background", s.gameObject, "OnClose").GetComponent<BoxCollider>().size = new Vector3(960f, 640f, 1f);
        s.missionSuccessOrFailSprite = Build.Sprite(panel, "Result");
        s.missionTime = Row(panel, "MissionTime", out s.missionTimeGameObject);
        // Only the time counter takes the MinSec type; kills and headshots keep the animation's
        // default.
        s.missionTime.GetComponent<WordCountAnimation>().type = WordCountAnimation.Type.MinSec;
        s.kills = Row(panel, "Kills", out s.killsGameObject);
        s.headshots = Row(panel, "Headshots", out s.headshotsGameObject);
        s.xpGameObject = Build.Obj("Xp", panel);
        s.xpBar = Build.Slider(s.xpGameObject.transform, "Bar");
        s.xpBar.gameObject.AddComponent<SlideBarValueAnimation>();
        s.levelSprite = Build.Label(s.xpGameObject.transform, "Level");
        s.dividerObject = Build.Sprite(panel, "Divider", "divider").gameObject;
        // The divider and the continue sign start hidden, while the glove sign is left active.
        s.dividerObject.SetActive(false);

        s.downObject = Build.Obj("Down", panel);
        Transform down = s.downObject.transform;
        s.slotGrid = Build.Add<UIGrid>("Slots", down);
        s.goldSlot = Slot(s.slotGrid.transform, "Gold", "gold");
        s.cashSlot = Slot(s.slotGrid.transform, "Cash", "cash");
        // An empty sprite name sends this slot down Slot's plain-label branch, so unlike gold and
        // cash its number has no WordCountAnimation.
        s.itemSlot = Slot(s.slotGrid.transform, "Item", "");
        s.touchToContinueSprite = Build.Sprite(down, "TouchToContinue", "touchToContinue").gameObject;
        s.touchToContinueSprite.SetActive(false);
        s.gloveSignObject = Build.Sprite(down, "Glove").gameObject;

        // Resources.Load gives null for a missing clip and the cast keeps it null, so a missing
        // file leaves the field empty instead of failing here.
        s.moveInClip = Resources.Load("audio/moveIn", typeof(AudioClip)) as AudioClip;
        s.scoreClip = Resources.Load("audio/score", typeof(AudioClip)) as AudioClip;
        s.levelUpClip = Resources.Load("audio/levelup", typeof(AudioClip)) as AudioClip;

        LevelupController popup = Build.Add<LevelupController>("Levelup", panel);
        // At z -1 the popup sits in front of the rows and the background button.
        popup.transform.localPosition = new Vector3(0f, 0f, -1f);
        Build.Label(popup.transform, "Title", "Level up!");
        popup.itemParent = Build.Add<UIGrid>("Items", popup.transform).transform;
        // This is a template rather than a child: each award entry is built with no parent, and
        // its icon is scaled to fit 60 by 60.
        popup.originalItem = Host.Prefab(() =>
        {
            LevelupItemController item = Build.Add<LevelupItemController>("Award", null);
            item.itemSprite = Build.Sprite(item.transform, "Icon");
            item.itemSprite.gameObject.AddComponent<ScaleToFitBound>().bounds = new Vector2(60f, 60f);
            item.numLabel = Build.Label(item.transform, "Num");
            return item.gameObject;
        });
        Build.Button(popup.transform, "OK", popup.gameObject, "OnClose");
        popup.gameObject.SetActive(false);
        s.levelUpNotificationObject = popup.gameObject;
    }

    // A row that slides in: its counter label counts up to the mission's number.
    static UILabel Row(Transform parent, string name, out GameObject row)
    {
        // The row comes back through out, so the caller keeps the row and its label in separate
        // fields, such as missionTimeGameObject and missionTime.
        row = Build.Obj(name, parent);
        return Counter(row.transform, "Value");
    }

    static UILabel Counter(Transform parent, string name)
    {
        UILabel label = Build.Label(parent, name);
        WordCountAnimation count = label.gameObject.AddComponent<WordCountAnimation>();
        count.duration = 1f;
        // Each counter gets its own AudioSource on the label itself, so no two counters share one.
        count.audioSource = label.gameObject.AddComponent<AudioSource>();
        return label;
    }

    static ScoreSlotItem Slot(Transform parent, string name, string spriteName)
    {
        ScoreSlotItem slot = Build.Add<ScoreSlotItem>(name, parent);
        slot.sprite = Build.Sprite(slot.transform, "Icon", spriteName);
        slot.label = spriteName == "" ? Build.Label(slot.transform, "Num") : Counter(slot.transform, "Num");
        return slot;
    }
}
