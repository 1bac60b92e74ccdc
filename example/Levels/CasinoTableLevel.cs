using UnityEngine;

// "CasinoTable": the wheel (CasinoTableSpinItem), its spin button and the top bar to go back.
public static class CasinoTableLevel
{
    public static void Register()
    {
        Host.RegisterLevel("CasinoTable", () =>
        {
            Transform panel = Build.Root();
            CasinoTableController c = Build.Add<CasinoTableController>("CasinoTable", panel);
            c.casinoTableSpinItem = Build.Add<CasinoTableSpinItem>("Wheel", panel);
            Build.Sprite(c.casinoTableSpinItem.transform, "Sprite", "casinoWheel");
            Build.Button(panel, "Spin", c.gameObject, "OnSpin");
            Prefabs.TopBar(panel);
        });
    }
}
