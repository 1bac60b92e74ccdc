/*
 * Registers the "weapon" level and, for each weapon parsed from the "weaponConfiguration" text
 * resource, a prefab "weapon/<name>" built by Model. BuildLevel puts WeaponManagerLogic at the
 * scene root and hands it everything it needs. That includes the popup prefabs, the list grid and
 * its cell prefab, the detail panel's labels, bars and buttons, and the 3D preview. The preview
 * gets one inactive child per weapon in GameSetting's configuration. Bar and StatBars are shared
 * helpers; StatBars is public and fills fields by name through reflection.
 */
using LitJson;
using UnityEngine;

// The weapon screen "weapon": WeaponManagerLogic on "WeaponManagerLogic" with the weapon list, the chosen weapon's
// details, its 3D preview and the popups; and the weapon models "weapon/<name>" that the preview loads.
public static class WeaponLevel
{
    public static void Register()
    {
        Host.RegisterLevel("weapon", BuildLevel);
        // The JSON text is parsed with LitJson's JsonMapper into a WeaponConfiguration; its
        // weapons list drives the prefab registrations.
        TextAsset text = Resources.Load("weaponConfiguration", typeof(TextAsset)) as TextAsset;
        foreach (WeaponConfiguration.Weapon w in JsonMapper.ToObject<WeaponConfiguration>(text.text).weapons)
        {
            // The copy gives each closure its own weapon, so "weapon/AK47" builds with the AK47
            // entry.
            WeaponConfiguration.Weapon weapon = w;
            Host.RegisterPrefab("weapon/" + w.name, () => Model(weapon));
        }
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        // A null parent puts the manager outside the UI panel.
        WeaponManagerLogic m = Build.Add<WeaponManagerLogic>("WeaponManagerLogic", null);
        GameObject e = m.gameObject;
        m.topBar = Prefabs.TopBar(panel);
        Prefabs.Music(null);
        m.popupParent = Build.Obj("Popups", panel).transform;
        m.weaponBuyConfirm = Host.Prefab(BuyConfirm);
        m.chooseEquipIndex = Host.Prefab(ChooseEquip);
        m.unlockItemConfirm = EquipLevel.UnlockConfirm();
        m.luckOfMoneyGameObject = Prefabs.LuckOfMoney();
        m.flyingAmmo = Host.Prefab(() =>
        {
            WeaponFlyingAmmoController f = Build.Add<WeaponFlyingAmmoController>("FlyingAmmo", null);
            f.label = Build.Label(f.transform, "Label");
            return f.gameObject;
        });
        // The weapon list at the left, two a row, beside the chosen weapon's details.
        m.grid = Build.Add<UIGrid>("Weapons", panel);
        m.grid.transform.localPosition = new Vector3(-420f, 200f, 0f);
        m.grid.cellWidth = 110f;
        m.grid.cellHeight = 50f;
        // Two cells per line in 110 by 50 cells, so the third weapon starts the second row.
        m.grid.maxPerLine = 2;
        m.weaponCell = Host.Prefab(() =>
        {
            // The cell is made with no target, only the message name OnSelectWeapon.
            GameObject cell = Build.Button(null, "Cell", null, "OnSelectWeapon");
            cell.layer = LayerMask.NameToLayer("NGUI");
            Build.Sprite(cell.transform, "icon");
            Build.Sprite(cell.transform, "lock", "lock");
            Build.Label(cell.transform, "level");
            return cell;
        });

        // Back sends OnBack to the detail object, while the buy, equip and ammo buttons send to
        // the manager's object.
        Transform d = Build.Add<WeaponDetialLogic>("Detail", panel).transform;
        GameObject back = Build.Button(d, "Back", d.gameObject, "OnBack");
        m.nameLabel = Build.Label(d, "Name");
        // The damage label starts at "0". The BuffUp sprite is given this same label.
        UILabel damage = Build.Label(d, "Damage", "0");
        m.damage = damage.gameObject.AddComponent<WeaponDamageAnimation>();
        Build.Sprite(d, "BuffUp", "arrowUp").gameObject.AddComponent<WeaponBuffUp>().label = damage;
        m.nextDamageLabel = Build.Label(d, "NextDamage");
        m.nextDamageLabel.gameObject.AddComponent<NextLevelDamageShake>();
        m.star = Prefabs.Stars(d);
        m.star.weaponManagerLogic = m;
        m.star.starFx = Host.Prefab(() => Build.Add<WeaponStarFX>("StarFx", null).gameObject);
        m.accBar = Bar(d, "Acc");
        m.fireBar = Bar(d, "Fire");
        m.reloadBar = Bar(d, "Reload");
        m.clipBar = Bar(d, "Clip");
        m.buyBtn = Build.Button(d, "BuyButton", e, "OnBuy");
        m.buyBtn.AddComponent<WeaponManagerBtn>();
        m.priceSprite = Build.Sprite(m.buyBtn.transform, "PriceSign");
        m.priceLabel = Build.Label(m.buyBtn.transform, "Price");
        m.equipBtn = Build.Button(d, "EquipButton", e, "OnEquip");
        m.ammoBtn = Build.Button(d, "AmmoButton", e, "OnBuyAmmo");
        m.ammoLabel = Build.Label(m.ammoBtn.transform, "Ammo");
        m.ammoPriceLabel = Build.Label(m.ammoBtn.transform, "Price");
        Build.ButtonRow(back, m.buyBtn, m.equipBtn, m.ammoBtn);

        WeaponUI3DController preview = Build.Add<WeaponUI3DController>("Weapon3D", null);
        m.weapon3D = preview;
        preview.camera = Build.MainCamera();
        preview.sparkObject = Host.Prefab(() => Build.Obj("Spark"));
        // The preview's array follows GameSetting's weapon order, so BoxColliders[i] is the
        // inactive child named after weapons[i].
        WeaponConfiguration.Weapon[] weapons = GameSetting.GetInstance().weaponConfiguration.weapons;
        preview.BoxColliders = new GameObject[weapons.Length];
        for (int i = 0; i < weapons.Length; i++)
        {
            GameObject box = Build.Obj(weapons[i].name, preview.transform);
            box.SetActive(false);
            // Each child gets an empty clip named "blink" on its Animation, next to WeaponUIBlink
            // and AsyncLoadWeapon.
            box.AddComponent<Animation>().clip = new AnimationClip { name = "blink" };
            box.AddComponent<WeaponUIBlink>();
            box.AddComponent<AsyncLoadWeapon>();
            preview.BoxColliders[i] = box;
        }
    }

    /// <summary>
    /// A stat bar: a background scaled to 200 by 16, a "bar" sprite, and a "barNext" sprite for the
    /// next value.
    /// </summary>
    static WeaponUIProcessV2 Bar(Transform parent, string name)
    {
        WeaponUIProcessV2 bar = Build.Add<WeaponUIProcessV2>(name, parent);
        bar.barBg = Build.Sprite(bar.transform, "Bg", "barBg");
        bar.barBg.transform.localScale = new Vector3(200f, 16f, 1f);
        bar.bar1 = Build.Sprite(bar.transform, "Bar", "bar");
        bar.bar2 = Build.Sprite(bar.transform, "Next", "barNext");
        return bar;
    }

    // The five stat bars and their backgrounds of a weapon popup: fields damageProgress, damageProgressBg, ...
    public static void StatBars(MonoBehaviour popup)
    {
        foreach (string s in new[] { "damage", "acc", "fire", "reload", "clip" })
        {
            // The popup's type must declare fields with these exact names, or GetField returns
            // null and SetValue throws. For "acc", accProgress gets the sprite "accBar" and
            // accProgressBg gets "accBg".
            popup.GetType().GetField(s + "Progress").SetValue(popup, Build.Sprite(popup.transform, s + "Bar", "bar"));
            popup.GetType().GetField(s + "ProgressBg").SetValue(popup, Build.Sprite(popup.transform, s + "Bg", "barBg"));
        }
    }

    /// <summary>
    /// The buy popup's labels and sprites, its five stat bars and stars, and the success clip
    /// loaded from "audio/success". Confirm and Close share one row.
    /// </summary>
    static GameObject BuyConfirm()
    {
        WeaponBuyConfirmLogic c = Build.Popup<WeaponBuyConfirmLogic>("WeaponBuyConfirm");
        Transform t = c.transform;
        c.description = Build.Label(t, "Description");
        c.priceSprite = Build.Sprite(t, "PriceSign");
        c.priceLabel = Build.Label(t, "Price");
        c.weaponSprite = Build.Sprite(t, "Weapon");
        c.weaponName = Build.Label(t, "Name");
        c.damageLabel = Build.Label(t, "Damage");
        StatBars(c);
        c.star = Prefabs.Stars(t);
        c.successClip = Resources.Load("audio/success", typeof(AudioClip)) as AudioClip;
        Build.ButtonRow(Build.Button(t, "Confirm", c.gameObject, "OnConfirm"), Build.Button(t, "Close", c.gameObject, "OnClose"));
        return c.gameObject;
    }

    /// <summary>
    /// Left and Right are buttons with their own background and weapon sprites, laid out in one row
    /// with Close.
    /// </summary>
    static GameObject ChooseEquip()
    {
        ChooseEquipIndexController c = Build.Popup<ChooseEquipIndexController>("ChooseEquipIndex");
        Transform left = Build.Button(c.transform, "Left", c.gameObject, "OnSelectLeft").transform;
        c.leftBg = Build.Sprite(left, "Bg");
        c.leftSprite = Build.Sprite(left, "Weapon");
        Transform right = Build.Button(c.transform, "Right", c.gameObject, "OnSelectRight").transform;
        c.rightBg = Build.Sprite(right, "Bg");
        c.rightSprite = Build.Sprite(right, "Weapon");
        Build.ButtonRow(left.gameObject, right.gameObject, Build.Button(c.transform, "Close", c.gameObject, "OnClose"));
        return c.gameObject;
    }

    // A weapon model: it idles and fires by itself (WeaponUIFire) and turns; a gun has a muzzle flash and ejects a shell,
    // which its fire clip's DShell event shows.
    static GameObject Model(WeaponConfiguration.Weapon w)
    {
        // Every model has a WeaponUIFire with fireSpeed 0.3, a turning component, an Animation and
        // a Body mesh using Mobile/Diffuse.
        WeaponUIFire fire = Build.Add<WeaponUIFire>(w.name, null);
        GameObject g = fire.gameObject;
        fire.fireSpeed = 0.3f;
        g.AddComponent<WeaponUIRotationAndFire>();
        Animation animation = g.AddComponent<Animation>();
        Build.Add<MeshRenderer>("Body", g.transform).sharedMaterial = new Material(Shader.Find("Mobile/Diffuse"));
        // Only weapons with pricePerClip of 0 or more get the gun parts; a negative price leaves
        // just the body.
        if (w.pricePerClip >= 0)
        {
            // The fire clip's name comes from ObjectAnimNameMgr for this weapon's name, so the
            // clip added below matches what that table gives for firing.
            string name = ObjectAnimNameMgr.GetInstance().CreateObjectAnim(w.name).GetFire();
            AnimationClip clip = new AnimationClip { name = name };
            // A new AnimationEvent has time 0, so DShell fires at the clip's start.
            clip.AddEvent(new AnimationEvent { functionName = "DShell" });
            animation.AddClip(clip, name);
            WeaponUIWeaponController gun = g.AddComponent<WeaponUIWeaponController>();
            gun.fireSnd = Resources.Load("audio/fire", typeof(AudioClip)) as AudioClip;
            gun.muzzleFlash = Build.Add<MeshRenderer>("MuzzleFlash", g.transform);
            gun.muzzleFlash.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
            gun.shellEjectPosition = Build.Obj("ShellEject", g.transform).transform;
            gun.shellPrefab = Host.Prefab(() =>
            {
                GameObject shell = Build.Obj("Shell");
                shell.AddComponent<MeshRenderer>();
                shell.AddComponent<Rigidbody>();
                shell.AddComponent<BoxCollider>();
                shell.AddComponent<ShellEjection>();
                return shell;
            });
        }
        return g;
    }
}
