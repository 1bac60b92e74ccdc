/*
 * Builds the shop in code. BuildLevel makes a ShopManagerLogic and gives it the camera, tabs,
 * scroll list and templates it works from. Cells and confirm popups are not placed in the scene.
 * They are made as Host.Prefab templates, and the logic keeps their transforms. Every button
 * inside a template sends its message to that cell's or popup's own component. The top bar and the
 * object from Prefabs.LuckOfMoney come from shared helpers.
 */
using UnityEngine;

// The shop "shop": ShopManagerLogic on "ShopLogic", the top bar, the tabs, the list of cells in "Scroll/Grid"
// (cell i's Buy button at screen 780, 470 - 60 * i) and the confirm popups, made under the UI camera.
public static class ShopLevel
{
    public static void Register()
    {
        Host.RegisterLevel("shop", BuildLevel);
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        // The logic object gets no parent; it reaches the UI only through the camera field, which
        // is set to the panel's parent.
        ShopManagerLogic s = Build.Add<ShopManagerLogic>("ShopLogic", null);
        GameObject l = s.gameObject;
        s.camera = panel.parent;
        s.topBar = Prefabs.TopBar(panel);
        s.characterBtnSprite = Build.Sprite(Tab(panel, "Character", l, "OnCharacter", -300f).transform, "Sprite");
        s.itemsBtnSprite = Build.Sprite(Tab(panel, "Items", l, "OnItems", -150f).transform, "Sprite");
        // Only the Bank tab keeps its button object as well as its sprite; Character and Items
        // keep just their sprites.
        s.BankButtonOBJ = Tab(panel, "Bank", l, "OnBank", 0f);
        s.bankBtnSprite = Build.Sprite(s.BankButtonOBJ.transform, "Sprite");
        s.panel = Build.Add<UIPanel>("Scroll", panel);
        s.grid = Build.Add<UIGrid>("Grid", s.panel.transform);
        // With vertical arrangement and cellHeight 60, cell i lies 60 * i below the grid's y of
        // 150, so cell 2 sits at local y 30 inside Scroll.
        s.grid.transform.localPosition = new Vector3(0f, 150f, 0f);
        s.grid.arrangement = UIGrid.Arrangement.Vertical;
        s.grid.cellHeight = 60f;
        // The logic holds only these templates' transforms; nothing here puts a cell into the
        // grid.
        s.characterCell = Host.Prefab(CharacterCell).transform;
        s.itemCell = Host.Prefab(ItemCell).transform;
        s.shopCharacterBuyConfirm = Host.Prefab(CharacterConfirm).transform;
        s.shopItemBuyConfirm = Host.Prefab(ItemConfirm).transform;
        s.luckOfMoneyGameObject = Prefabs.LuckOfMoney();
    }

    static GameObject Tab(Transform panel, string name, GameObject target, string function, float x)
    {
        GameObject b = Build.Button(panel, name, target, function);
        // All tabs share y 220 and are spaced 150 apart: -300, -150 and 0.
        b.transform.localPosition = new Vector3(x, 220f, 0f);
        return b;
    }

    // A prefab root on the UI layer, so that its buttons take touches once it is under the UI camera.
    static T Ui<T>(string name) where T : Component
    {
        GameObject go = Build.Obj(name);
        go.layer = LayerMask.NameToLayer("NGUI");
        return go.AddComponent<T>();
    }

    static GameObject BuyButton(Component c)
    {
        // The button messages the cell's own object, so OnBuy reaches the cell component, 300 to
        // the right of the cell's centre.
        GameObject b = Build.Button(c.transform, "Buy", c.gameObject, "OnBuy");
        b.transform.localPosition = new Vector3(300f, 0f, 0f);
        return b;
    }

    static GameObject CharacterCell()
    {
        ShopCharacterCell c = Ui<ShopCharacterCell>("CharacterCell");
        Transform t = c.transform;
        c.characterSpritel = Build.Sprite(t, "Sprite");
        c.nameLabel = Build.Label(t, "Name");
        c.descriptionLabel = Build.Label(t, "Description");
        c.btn = BuyButton(c);
        // The price sign and label are children of the Buy button and move with it; the acquired
        // sign hangs on the cell.
        c.priceSprite = Build.Sprite(c.btn.transform, "PriceSign");
        c.priceLabel = Build.Label(c.btn.transform, "Price");
        c.acquiredSprite = Build.Sprite(t, "Acquired", "acquired");
        return c.gameObject;
    }

    static GameObject ItemCell()
    {
        ShopItemCell c = Ui<ShopItemCell>("ItemCell");
        Transform t = c.transform;
        c.itemSprite = Build.Sprite(t, "Sprite");
        c.nameLabel = Build.Label(t, "Name");
        // Unlike the character cell, the item cell has a count label and no acquired sign.
        c.descritionLabel = Build.Label(t, "Description");
        c.numLabel = Build.Label(t, "Num");
        c.buyBtn = BuyButton(c);
        c.priceSprite = Build.Sprite(c.buyBtn.transform, "PriceSign");
        c.priceLabel = Build.Label(c.buyBtn.transform, "Price");
        return c.gameObject;
    }

    static void ConfirmButtons(Component c)
    {
        // Both buttons message the popup itself; Build.ButtonRow receives Confirm first and Close
        // second.
        Build.ButtonRow(Build.Button(c.transform, "Confirm", c.gameObject, "OnConfirm"), Build.Button(c.transform, "Close", c.gameObject, "OnClose"));
    }

    static GameObject CharacterConfirm()
    {
        ShopCharacterBuyConfirm c = Build.Popup<ShopCharacterBuyConfirm>("CharacterConfirm");
        Transform t = c.transform;
        c.itemSprite = Build.Sprite(t, "Sprite");
        c.nameLabel = Build.Label(t, "Name");
        c.descriptionLabel = Build.Label(t, "Description");
        c.priceSprite = Build.Sprite(t, "PriceSign");
        c.priceLabel = Build.Label(t, "Price");
        ConfirmButtons(c);
        return c.gameObject;
    }

    static GameObject ItemConfirm()
    {
        // This has the same layout as CharacterConfirm; only the component type differs.
        ShopItemBuyConfirm c = Build.Popup<ShopItemBuyConfirm>("ItemConfirm");
        Transform t = c.transform;
        c.itemSprite = Build.Sprite(t, "Sprite");
        c.nameLabel = Build.Label(t, "Name");
        c.descriptionLabel = Build.Label(t, "Description");
        c.priceSprite = Build.Sprite(t, "PriceSign");
        c.priceLabel = Build.Label(t, "Price");
        ConfirmButtons(c);
        return c.gameObject;
    }
}
