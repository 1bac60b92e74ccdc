using UnityEngine;

// "loading": LoadingScenLogic with its progress bar, dots and tip, then the level it was given.
public static class LoadingLevel
{
    public static void Register()
    {
        Host.RegisterLevel("loading", () =>
        {
            Transform panel = Build.Root();
            LoadingScenLogic logic = Build.Add<LoadingScenLogic>("LoadingScenLogic", panel);
            logic.progressBar = Build.Slider(panel, "Progress");
            logic.progressBar.sliderValue = 0f;
            logic.loadingPoint = new UISprite[4];
            for (int i = 0; i < 4; i++) logic.loadingPoint[i] = Build.Sprite(panel, "Dot" + i, "loadingPoint");
            logic.label = Build.Label(panel, "Tip");
        });
        // The tools screen: its back button returns to the level before.
        Host.RegisterLevel("propsManager", () =>
        {
            Transform panel = Build.Root();
            ToolsLogic tools = Build.Add<ToolsLogic>("ToolsLogic", panel);
            Build.Button(panel, "Back", tools.gameObject, "OnBack");
            Prefabs.TopBar(panel);
        });
    }
}
