/*
 * Registers "Spinner" with BuildLevel as its builder. BuildLevel makes the SpinnerManager and
 * wires everything else into it: the top bar, the costs, the popup parent and the two popup
 * prefabs. It then adds the wheel with its slots, the hidden mask, and the two priced buttons,
 * whose messages go to the manager's object. Prize builds the prize popup the manager is given as
 * a prefab.
 */
using UnityEngine;

// "Spinner": SpinnerManager, the wheel (SpinnerRotationItem) with its 8 slots, the spin and shuffle buttons with their
// prices, the highlight mask, the top bar and the prize and not-enough-money popups.
public static class SpinnerLevel
{
    public static void Register()
    {
        Host.RegisterLevel("Spinner", BuildLevel);
    }

    static void BuildLevel()
    {
        Transform panel = Build.Root();
        SpinnerManager m = Build.Add<SpinnerManager>("SpinnerManager", panel);
        m.uicamera = panel.parent.GetComponent<UICamera>();
        m.topBar = Prefabs.TopBar(panel);
        // Eight spin costs, while the shuffle has one fixed price.
        m.spinCost = new int[] { 5, 10, 15, 20, 25, 30, 40, 50 };
        m.shuffleCost = 10;
        m.popupParent = panel;
        m.luckOfMoneyGameObject = Prefabs.LuckOfMoney();
        // The prize popup is passed as the Prize builder, not as a built object.
        m.prizeGameObject = Host.Prefab(Prize);

        SpinnerRotationItem wheel = Build.Add<SpinnerRotationItem>("Wheel", panel);
        wheel.spinnerManager = m;
        wheel.maxSpeed = 720f;
        wheel.upAccelerated = 720f;
        wheel.n = 3;
        m.rotationItem = wheel;
        // The slot array is filled in child order. Slot i is turned by i * 45 degrees about z, so
        // the eight slots go once round the wheel; for example, Slot3 sits at 135 degrees.
        m.slotList = new SpinnerSlot[8];
        for (int i = 0; i < 8; i++)
        {
            SpinnerSlot s = Build.Add<SpinnerSlot>("Slot" + i, wheel.transform);
            s.transform.localRotation = Quaternion.Euler(0f, 0f, i * 45f);
            s.sprite = Build.Sprite(s.transform, "Sprite");
            s.label = Build.Label(s.transform, "Num");
            m.slotList[i] = s;
        }
        m.maskBg = Build.Sprite(panel, "Mask", "maskBg");
        // The mask starts hidden.
        m.maskBg.gameObject.SetActive(false);

        // Spin sits left and Shuffle right of centre, 240 apart. Their Sign and Price children
        // fill f2/l2 and f1/l1 respectively.
        Transform spin = Build.Button(panel, "Spin", m.gameObject, "OnSpin").transform;
        spin.localPosition = new Vector3(-120f, -250f, 0f);
        m.f2 = Build.Sprite(spin, "Sign");
        m.l2 = Build.Label(spin, "Price");
        Transform shuffle = Build.Button(panel, "Shuffle", m.gameObject, "OnShuffle").transform;
        shuffle.localPosition = new Vector3(120f, -250f, 0f);
        m.f1 = Build.Sprite(shuffle, "Sign");
        m.l1 = Build.Label(shuffle, "Price");
    }

    static GameObject Prize()
    {
        // A popup with the prize's sprite and two labels, plus a Close button that sends OnClose
        // to the popup's controller.
        SpinnerPriceController c = Build.Popup<SpinnerPriceController>("Prize");
        c.sprite = Build.Sprite(c.transform, "Sprite");
        c.label = Build.Label(c.transform, "Num");
        c.hadWord = Build.Label(c.transform, "HadWord");
        Build.ButtonRow(Build.Button(c.transform, "Close", c.gameObject, "OnClose"));
        return c.gameObject;
    }
}
