/*
 * Registers the "slot" level with Host as a builder lambda. When run, the lambda makes the root
 * panel and the SlotController, fills the controller's three reel fields through Reel, and gives
 * it a spin item prefab. It then adds four buttons whose messages go to the controller's object,
 * and finally the shared top bar.
 */
using UnityEngine;

// "slot": SlotController with three reels (UIGrid + SlotGrid) in world units, their spin buttons, the back button
// and the top bar.
public static class SlotLevel
{
    public static void Register()
    {
        // Nothing is built here: the lambda runs only when Host builds the level.
        Host.RegisterLevel("slot", () =>
        {
            Transform panel = Build.Root();
            SlotController c = Build.Add<SlotController>("SlotController", panel);
            Transform reels = Build.Obj("Reels").transform;
            c.leftGrid = Reel(reels, "Left", -1f);
            c.midGrid = Reel(reels, "Mid", 0f);
            c.rightGrid = Reel(reels, "Right", 1f);
            // The spin item is a bare sprite, scaled to 0.9125 by 0.4625, handed to Host.Prefab as
            // a builder.
            c.spinItem = Host.Prefab(() =>
            {
                GameObject item = Build.Sprite(null, "Item").gameObject;
                item.transform.localScale = new Vector3(0.9125f, 0.4625f, 1f);
                return item;
            });
            // The spin buttons under their reels, Back at the bottom left.
            string[] functions = { "OnSpinLeft", "OnSpinMid", "OnSpinRight", "OnBack" };
            // Each button's name is its function name without the "On" prefix, so "OnSpinLeft"
            // gives "SpinLeft" and "OnBack" gives "Back". Spin buttons sit at x = 200 * (i - 1),
            // which gives -200, 0 and 200.
            for (int i = 0; i < functions.Length; i++)
                Build.Button(panel, functions[i].Substring(2), c.gameObject, functions[i]).transform.localPosition =
                    i < 3 ? new Vector3(200f * (i - 1), -250f, 0f) : new Vector3(-400f, -250f, 0f);
            Prefabs.TopBar(panel);
        });
    }

    static UIGrid Reel(Transform parent, string name, float x)
    {
        UIGrid grid = Build.Add<UIGrid>(name, parent);
        grid.transform.localPosition = new Vector3(x, 0f, 0f);
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.cellHeight = 0.5f;
        // The speed curve eases from 0.3 at time 0 down to 0 at time 1.
        grid.gameObject.AddComponent<SlotGrid>().speedCurve = AnimationCurve.EaseInOut(0f, 0.3f, 1f, 0f);
        return grid;
    }
}
