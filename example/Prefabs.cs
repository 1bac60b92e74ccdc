/*
 * Builds the parts several levels share, each from Build calls. TopBar returns the TopBarLogic
 * with its labels, experience bar, hidden loading panel and buttons wired to it. LuckOfMoney and
 * Stars hand builder lambdas to Host.Prefab and return or store the results. Music makes a
 * background audio prefab and a UIBackgroundAudioController that holds it.
 */
using UnityEngine;

// Pieces that several levels hold: the top bar, the not-enough-money popup, a row of weapon stars,
// the menu music. Built as the levels' prefabs would be.
public static class Prefabs
{
    public static TopBarLogic TopBar(Transform parent)
    {
        TopBarLogic bar = Build.Add<TopBarLogic>("TopBar", parent);
        Transform t = bar.transform;
        // The bar sits at y = 290. Its buttons sit 15 above that, from -420 (Back) to 420 (Video).
        t.localPosition = new Vector3(0f, 290f, 0f);
        bar.levelLabel = Build.Label(t, "Level");
        bar.goldLabel = Build.Label(t, "Gold");
        bar.cashLabel = Build.Label(t, "Cash");
        // The frame is scaled to 200 by 10. The experience bar gets both the frame and the bar
        // logic.
        Transform frame = Build.Sprite(t, "ExpFrame", "expFrame").transform;
        frame.localScale = new Vector3(200f, 10f, 1f);
        TopBarExperienceBar exp = Build.Add<TopBarExperienceBar>("ExpBar", t);
        exp.topBarLogic = bar;
        exp.frame = frame;
        exp.gameObject.AddComponent<UISprite>().spriteName = "expBar";
        bar.topBarExperienceBar = exp;
        // The loading panel is built with its "Loading..." text but starts inactive.
        bar.panelLoading = Build.Obj("Loading", t);
        Build.Label(bar.panelLoading.transform, "Text", "Loading...");
        bar.panelLoading.SetActive(false);
        // Back at the top left, where canGoBack looks for it: (0.5 + x / 960, 1 - y / 640) of the screen.
        bar.backBtn = Build.Button(t, "Back", bar.gameObject, "OnBack").transform;
        bar.backBtn.localPosition = new Vector3(-420f, 15f, 0f);
        Build.Button(t, "Bank", bar.gameObject, "OnPushToBank").transform.localPosition = new Vector3(-180f, 15f, 0f);
        Build.Button(t, "Equip", bar.gameObject, "OnPushToEquip").transform.localPosition = new Vector3(180f, 15f, 0f);
        Build.Button(t, "Weapon", bar.gameObject, "OnPushToWeapon").transform.localPosition = new Vector3(300f, 15f, 0f);
        // The Video button also gets a UIButton and its own UISprite named "video", plus a Time
        // label. The top bar keeps the sprite and the label.
        GameObject video = Build.Button(t, "Video", bar.gameObject, "OpenGiftDialog");
        video.transform.localPosition = new Vector3(420f, 15f, 0f);
        video.AddComponent<UIButton>();
        bar.videoSprite = video.AddComponent<UISprite>();
        bar.videoSprite.spriteName = "video";
        bar.videoTime = Build.Label(video.transform, "Time");
        return bar;
    }

    public static GameObject LuckOfMoney()
    {
        // Each call gives Host.Prefab a new builder for a popup with a sign, two labels, and
        // Confirm and Close buttons.
        return Host.Prefab(() =>
        {
            LuckOfMoneyController c = Build.Popup<LuckOfMoneyController>("LuckOfMoney");
            c.cashSign = Build.Sprite(c.transform, "Sign");
            c.word = Build.Label(c.transform, "Word");
            c.numLabel = Build.Label(c.transform, "Num");
            Build.ButtonRow(Build.Button(c.transform, "Confirm", c.gameObject, "OnConfirm"), Build.Button(c.transform, "Close", c.gameObject, "OnClose"));
            return c.gameObject;
        });
    }

    public static UIWeaponStarController Stars(Transform parent)
    {
        UIWeaponStarController c = Build.Add<UIWeaponStarController>("Stars", parent);
        // The star and its background are separate prefabs, placed 20 apart.
        c.originalStar = Host.Prefab(() => Build.Sprite(null, "Star", "star").gameObject);
        c.bgStar = Host.Prefab(() => Build.Sprite(null, "StarBg", "starBg").gameObject);
        c.distance = 20f;
        return c;
    }

    // The menu music: UIBackgroundAudioController makes one "UIBackgroundAudio" from this prefab.
    public static void Music(Transform parent)
    {
        GameObject backgroundAudio = Host.Prefab(() =>
        {
            GameObject go = Build.Obj("BackgroundAudio");
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = Resources.Load("audio/menu", typeof(AudioClip)) as AudioClip;
            source.loop = true;
            UIBackgroundAudio audio = go.AddComponent<UIBackgroundAudio>();
            audio.audioSource = source;
            // All three button clips share the single "audio/button" clip; the menu clip loops.
            audio.btn1 = audio.btn2 = audio.back = Resources.Load("audio/button", typeof(AudioClip)) as AudioClip;
            return go;
        });
        // The controller goes under the given parent, and a null parent puts it at the scene root.
        Build.Add<UIBackgroundAudioController>("UIBackgroundAudioController", parent).backgroundAudio = backgroundAudio;
    }
}
