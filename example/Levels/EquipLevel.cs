/*
 * Registers the Equip level. Its builder makes a UI root and puts EquipManagerLogic on its own
 * parentless object. It then fills the logic's fields with the top bar, popup prefab builders and
 * the weapon, glove, armour and item slot widgets. The slot buttons send their functions to that
 * logic object, while the item list's cell prefab has no target set. UnlockConfirm is public, so
 * another screen can hand out the same prefab builder.
 */
using UnityEngine;

// The equipment screen "Equip": EquipManagerLogic with the weapon, glove and armour slots, the four item slots,
// the item list and its popups.
public static class EquipLevel
{
    public static void Register()
    {
        Host.RegisterLevel("Equip", BuildLevel);
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        // No parent, so send and click name it simply EquipManagerLogic.
        EquipManagerLogic m = Build.Add<EquipManagerLogic>("EquipManagerLogic", null);
        GameObject e = m.gameObject;
        m.topBar = Prefabs.TopBar(panel);
        Prefabs.Music(null);
        m.popupParent = Build.Obj("Popups", panel).transform;
        m.buyConfirm = Host.Prefab(BuyConfirm);
        m.unlockItemConfirm = UnlockConfirm();
        m.luckOfMoneyGameObject = Prefabs.LuckOfMoney();
        // The weapon slots, the item slots and the item list, row under row, each button in a place of its own.
        GameObject left = Build.Button(panel, "LeftWeapon", e, "OnLeftWeapon"), right = Build.Button(panel, "RightWeapon", e, "OnRightWeapon");
        // Left and right weapon sit 110 apart, the same spacing as the item slots below them.
        left.transform.localPosition = new Vector3(-330f, 150f, 0f);
        right.transform.localPosition = new Vector3(-220f, 150f, 0f);
        m.leftWeaponSprite = Build.Sprite(left.transform, "Sprite");
        m.rightWeaponSprite = Build.Sprite(right.transform, "Sprite");
        m.gloveSprite = Build.Sprite(panel, "Glove");
        m.bulletProofSprite = Build.Sprite(panel, "BulletProof");
        Transform slots = Build.Obj("ItemSlots", panel).transform;
        slots.localPosition = new Vector3(-330f, 50f, 0f);
        m.itemSlotSprites = new UISprite[4];
        // The four slots are named 0 to 3 and each sends OnItemSlot, so a path such as ItemSlots/2
        // picks one. At 110 apart from x -330 they end at x 0.
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Build.Button(slots, i.ToString(), e, "OnItemSlot");
            slot.transform.localPosition = new Vector3(110f * i, 0f, 0f);
            // The sprite goes on the slot's own object, not on a child.
            m.itemSlotSprites[i] = slot.AddComponent<UISprite>();
        }
        m.slotFrame = Build.Sprite(slots, "Frame", "slotFrame").transform;
        m.itemGrid = Build.Add<UIGrid>("Items", panel);
        m.itemGrid.transform.localPosition = new Vector3(-330f, -100f, 0f);
        // The cell width matches the slots' 110 spacing.
        m.itemGrid.cellWidth = 110f;
        m.itemCell = Host.Prefab(() =>
        {
            GameObject cell = Build.Button(null, "Cell", null, "OnChooseItem");
            // Built without a parent, so Build.Obj leaves the default layer. The UI camera's masks
            // take only the root's NGUI layer, so the layer is set here.
            cell.layer = LayerMask.NameToLayer("NGUI");
            Build.Sprite(cell.transform, "icon");
            Build.Label(cell.transform, "num");
            return cell;
        });
    }

    static GameObject BuyConfirm()
    {
        BuyConfirmLogic c = Build.Popup<BuyConfirmLogic>("BuyConfirm");
        Transform t = c.transform;
        c.name = Build.Label(t, "Name");
        c.price = Build.Label(t, "Price");
        c.priceSprite = Build.Sprite(t, "PriceSign");
        c.weaponSprite = Build.Sprite(t, "Weapon");
        c.damageLabel = Build.Label(t, "Damage");
        WeaponLevel.StatBars(c);
        c.star = Prefabs.Stars(t);
        // Two buttons in a row go to x -100 and 100 at y -100.
        Build.ButtonRow(Build.Button(t, "Buy", c.gameObject, "OnBuy"), Build.Button(t, "Close", c.gameObject, "OnClose"));
        return c.gameObject;
    }

    // The slot unlock popup, also opened by the weapon screen for the right weapon slot.
    public static GameObject UnlockConfirm()
    {
        return Host.Prefab(() =>
        {
            UnlockItemConfirm c = Build.Popup<UnlockItemConfirm>("UnlockItemConfirm");
            c.descriptionLabel = Build.Label(c.transform, "Description", "Unlock this slot?");
            c.priceSprite = Build.Sprite(c.transform, "PriceSign");
            c.priceLabel = Build.Label(c.transform, "Price");
            Build.ButtonRow(Build.Button(c.transform, "Confirm", c.gameObject, "OnConfirm"), Build.Button(c.transform, "Close", c.gameObject, "OnClose"));
            return c.gameObject;
        });
    }
}
