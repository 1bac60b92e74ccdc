using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, on a save of its own, and plays it through the start's commands.
public static class Play
{
    // A new player: an empty PlayerPrefs folder, a new save, the main map open.
    public static void NewGame(int seed = 1)
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_PREFS_DIR", dir);
        Host.Reset();
        UnityEngine.Random.seed = seed;
        GameSetting.GetInstance().reset();
        GameSetting.GetInstance().refreshGameSetting();
        Commands.Start();
    }

    // The running game restarted on the same save, as a new run of the start would read it.
    public static void Restart()
    {
        Host.Reset();
        GameSetting.GetInstance().refreshGameSetting();
        Commands.Start();
    }

    public static string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output = Commands.Run(line);
        return output;
    }

    // Any mission's briefing, opened from the map's debug panel: Generate, the mission's button, the panel closed.
    public static void Briefing(int mission)
    {
        Do("click \"UI Root/Camera/Panel/Bottom/Debug\"", "click DebugMissions/Generate", "click \"DebugMapButton(Clone)#" + mission + "\"",
            "click \"UI Root/Camera/Panel/Bottom/Debug\"");
    }

    public static GameSetting Setting { get { return GameSetting.GetInstance(); } }

    public static PlayerConfiguration Save { get { return GameSetting.GetInstance().playerConfiguration; } }
}
