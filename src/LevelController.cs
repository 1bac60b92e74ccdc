using System.Collections.Generic;
using UnityEngine;

// Loads the levels for the scripts, hands an object over to the next level (transmitObject) and
// remembers the levels left behind for backLastLevel. A plain singleton, so it outlives level loads.
public class LevelController
{
    public static StaticMissionContent.Mission nextMission;
    private static LevelController instance;

    public object transmitObject;
    private List<string> history = new List<string>();

    public static LevelController GetInstance()
    {
        if (instance == null) {
            instance = new LevelController();
        }
        return instance;
    }

    public void loadLevel(string name)
    {
        leave(name);
        Application.LoadLevel(name);
    }

    public void loadLevelAsync(string name)
    {
        leave(name);
        Application.LoadLevelAsync(name);
    }

    public void loadLevelWithLoadingScen(string name)
    {
        leave(name);
        LoadingScenLogic.levelName = name;
        Application.LoadLevel("loading");
    }

    // The way back starts again from this level: the levels left behind are forgotten.
    public void loadLevelWithClearAndLoadingScen(string name)
    {
        history.Clear();
        LoadingScenLogic.levelName = name;
        Application.LoadLevel("loading");
    }

    // Loads the level before this one, or the main map when there is none.
    public void backLastLevel()
    {
        string name = "GamePanel";
        if (history.Count > 0) {
            name = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
        }
        Application.LoadLevel(name);
    }

    private void leave(string name)
    {
        string current = Application.loadedLevelName;
        if (!string.IsNullOrEmpty(current) && current != name && current != "loading") {
            history.Add(current);
        }
    }
}
