using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial steps of the two tutorial missions, the profile, the pause panel's music, sound and aiming
// sensitivity; and the slips on that way.
public class TutorialTests
{
    const string Steps = "PlayerTutorials/Camera/Panel/", Hud = "UI Root/Camera/Panel/SnipUIManager/";

    static void StartTutorialMission(int state)
    {
        Play.NewGame();
        LevelController.GetInstance().transmitObject = null;
        Play.Save.tutorialsState = state;
        Play.Setting.save();
        Play.Restart();
        Play.Do("send PanelLogic OnShowMissionInfo " + (state <= 15 ? 0 : 1),
            "click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3");
        Assert.Equal("street", Application.loadedLevelName);
    }

    static string Tap(int step) { return "click \"" + Steps + "Tutorials_" + step + "(Clone)/UI/Mask\""; }

    static int[] MapMissions()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(MapButton)).Cast<MapButton>().Select(b => b.missionIndex).ToArray();
    }

    [Fact]
    public void StepsShowTheirWordsAndTheirTriggersSaveTheNextStateUntilSkipped()
    {
        StartTutorialMission(1);
        Assert.Contains("Tutorials_1(Clone)/UI/MM/Words: \"" + Play.Setting.wordManager.GetWord("m1") + "\"", Play.Do("wait 2", "show PlayerTutorials"));
        // A tap while the words are typed only finishes them.
        Play.Do(Tap(1), Tap(1));
        Assert.Contains("Words: \"" + Play.Setting.wordManager.GetWord("m2") + "\"", Play.Do("show PlayerTutorials"));
        Assert.Equal(1, Play.Save.tutorialsState);
        Play.Do(Tap(1), "wait 1", Tap(2), "wait 2");
        Assert.Equal(3, Play.Save.tutorialsState);
        Assert.Contains("Tutorials_3(Clone)/UI/MM/Words: \"" + Play.Setting.wordManager.GetWord("m4") + "\"", Play.Do("show PlayerTutorials"));
        Play.Do(Tap(3), "wait 1");
        Assert.Equal(3, Play.Save.tutorialsState);
        Play.Do("click \"" + Hud + "Touch/Fire\"");

        // The next step's mask fades in by 1.5 a second, whatever the frame rate.
        TutorialsMaskController fade = null;
        for (int i = 0; i < 20 && fade == null; i++)
        {
            Host.Frame(1f / 60f);
            GameObject mask = GameObject.Find(Steps + "Tutorials_4(Clone)/UI/Mask");
            if (mask != null) fade = mask.GetComponent<TutorialsMaskController>();
        }
        Host.Frame(1f / 60f);
        float before = fade.alpha;
        for (int i = 0; i < 3; i++) Host.Frame(1f / 60f);
        Assert.Equal(before + 1.5f * 3f / 60f, fade.alpha, 4);

        Play.Restart();
        Assert.Equal(4, Play.Save.tutorialsState);
        Play.Do("send PanelLogic OnShowMissionInfo 0", "click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3", "wait 2", "click \"" + Steps + "Tutorials_4(Clone)/UI/Skip\"");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialOver"));
        Play.Restart();
        Assert.True(MapMissions().All(i => i > 1));
    }

    // The pause stops the clock: the slider's step comes at once and types its words; its release saves the state.
    [Fact]
    public void ThePauseStepsTeachTheSensitivitySliderAndTheLastStepEndsTheTutorials()
    {
        StartTutorialMission(24);
        Play.Do("wait 2", "click \"" + Hud + "Touch/Pause\"", "wait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Tutorials_25(Clone)/UI/MM/Words: \"" + Play.Setting.wordManager.GetWord("m26") + "\"", Play.Do("show PlayerTutorials"));
        Play.Do("click \"" + Hud + "PauseUI_C/Sensitivity\"", "click \"" + Hud + "PauseUI_C/Continue\"", "wait 1");
        Assert.Equal(26, Play.Save.tutorialsState);
        Assert.Contains("Tutorials_26(Clone)", Play.Do("show PlayerTutorials"));

        Play.Save.tutorialsState = 48;
        Play.Setting.save();
        Play.Restart();
        Assert.Equal(new[] { 1 }, MapMissions());
        Play.Do("send PanelLogic OnShowMissionInfo 1", "click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3", "wait 2", Tap(48), "wait 1");
        Assert.Equal(49, Play.Save.tutorialsState);
        Assert.DoesNotContain("Tutorials_", Play.Do("show PlayerTutorials"));
        Play.Do("click \"" + Hud + "Touch/Pause\"", "click \"" + Hud + "PauseUI_C/Exit\"", "wait 3");
        Assert.Equal("GamePanel", Application.loadedLevelName);
        Assert.True(MapMissions().All(i => i > 1));
    }

    // The game moves a step's button onto the "Tutorials" layer and mutes the HUD's camera: the tutorials' camera,
    // over the HUD, takes the touch to the button before the step's mask. Step 25's mask, over the pause panel, fades in
    // while paused and hands a drag to the sensitivity slider.
    [Fact]
    public void ButtonStepsAreDoneByTouchAndTheSliderStepByADrag()
    {
        StartTutorialMission(3);
        Play.Do("wait 2", "touch 880 70", "wait 1");
        Assert.Equal(4, Play.Save.tutorialsState);
        Assert.Contains("Ammo: \"7/32\"", Play.Do("show SnipUIManager"));

        StartTutorialMission(24);
        Play.Do("wait 2", "touch 50 600", "wait 2");
        Assert.Equal(25, Play.Save.tutorialsState);
        // The game is paused: the mask fades in on real time.
        Assert.Equal(0.5f, GameObject.Find(Steps + "Tutorials_25(Clone)/UI/Mask").GetComponent<TutorialsMaskController>().alpha);
        Play.Do("drag 480 420 560 420", "wait 1");
        Assert.Equal(26, Play.Save.tutorialsState);
        Assert.Equal(0.9f, GameObject.Find(Hud + "PauseUI_C/Sensitivity").GetComponent<UISlider>().sliderValue, 3);
        Play.Do("touch 360 220", "wait 1");
        Assert.Equal(1f, Time.timeScale);
    }

    // While a step shows, the HUD's buttons but the step's own are covered: a touch on them does nothing.
    [Fact]
    public void AStepLeavesTheHudButtonsItDoesNotNameAlone()
    {
        StartTutorialMission(8);
        string grenade = Play.Setting.weaponConfiguration.normalGrenade.id;
        Play.Do("wait 2", "touch 50 420", "touch 880 70", "touch 50 600", "wait 1");
        Assert.Equal(8, Play.Save.tutorialsState);
        Assert.Equal(3, Play.Setting.getPackItemNum(grenade));
        Assert.Contains("Ammo: \"8/32\"", Play.Do("show SnipUIManager"));
        Assert.Equal(1f, Time.timeScale);
    }

    // A new player does what each step says, by touch: on the map the tutorial mission and its briefing's Start, then
    // each step (a tap on its mask where it names no button) and the zombies left after the mission's last step.
    [Fact]
    public void ANewPlayerPlaysBothTutorialMissionsByTouchToTheTutorialsEnd()
    {
        Play.NewGame();
        foreach (int last in new[] { 15, 48 })
        {
            Play.Do("touch 480 320", "touch 380 220", "wait 3");
            for (int step = Play.Save.tutorialsState; step <= last && Application.loadedLevelName == "street"; step = Play.Save.tutorialsState)
                Play.Do(new[] { "wait 2.5" }.Concat(Acts(step)).Concat(new[] { "wait 0.5" }).ToArray());
            string hud = "";
            for (int i = 0; i < 200 && !hud.Contains("Success ["); i++)
            {
                ZombieAI[] zombies = UnityEngine.Object.FindObjectsOfType(typeof(ZombieAI)).Cast<ZombieAI>().ToArray();
                // The zombies come straight at the cross-hair: fire when one walks there and no body lies before it.
                hud = Play.Do(zombies.Length > 0 && zombies.All(z => z.isLive) ? "touch 880 70" : "step", "wait 0.5", "show SnipUIManager");
            }
            Assert.Contains("Success [", hud);
            // The results: a touch closes the level-up popup, if any, then goes back to the map.
            Play.Do("wait 8");
            for (int i = 0; i < 2 && Application.loadedLevelName == "Score"; i++) Play.Do("touch 480 320", "wait 1");
            Play.Do("wait 3");
        }
        Assert.Equal(49, Play.Save.tutorialsState);
        Assert.Equal("GamePanel", Application.loadedLevelName);
        Assert.True(MapMissions().All(i => i > 1));
    }

    // What a step's words ask: the named button, a drag (to look, to put the cross-hair back, to move the scope or the
    // slider), Continue after the slider; else a tap.
    static string[] Acts(int step)
    {
        switch (step)
        {
            case 1: return new[] { "touch 480 320", "wait 2.5", "drag 480 300 560 300" };
            case 2: return new[] { "drag 560 300 480 300" };
            case 3: return new[] { "touch 880 70" };
            case 5: return new[] { "touch 880 150" };
            case 20: return new[] { "touch 760 70" };
            case 21: return new[] { "drag 480 300 520 300" };
            case 22: return new[] { "drag 520 300 480 300" };
            case 24: return new[] { "touch 50 600" };
            case 25: return new[] { "drag 480 420 560 420", "wait 1", "touch 360 220" };
            default: return new[] { "touch 480 320" };
        }
    }

    // The panel shows the save each time it opens, not only the values of its first opening.
    [Fact]
    public void TheProfileShowsTheSaveEachTimeItOpens()
    {
        Play.NewGame();
        const string profile = "show \"UI Root/Camera/Panel/Profile\"";
        Assert.Contains("Profile/Kills: \"0\"", Play.Do("send PanelLogic OnProfile", profile));
        Play.Do("click \"UI Root/Camera/Panel/Profile/Close\"");
        Assert.Null(GameObject.Find("UI Root/Camera/Panel/Profile"));
        Play.Save.killZombieCount = 7;
        Play.Save.completeMissionsCount = 2;
        Play.Save.shootHeadCount = 3;
        Play.Save.experience = 1000000;
        string shown = Play.Do("send PanelLogic OnProfile", profile);
        Assert.Contains("Profile/Kills: \"7\"", shown);
        Assert.Contains("Profile/Missions: \"2\"", shown);
        Assert.Contains("Profile/Headshots: \"3\"", shown);
        Assert.True(Play.Save.GetLevel() > 1);
        Assert.Contains("Profile/Level: \"" + Play.Save.GetLevel() + "\"", shown);
    }

    [Fact]
    public void PauseSettingsStopTheMusicSetTheAimAndAreKeptAfterARestart()
    {
        Play.NewGame();
        PlayerPrefs.SetInt("TutorialOver", 1);
        AudioSource menu = GameObject.Find("UIBackgroundAudio").GetComponent<AudioSource>();
        Play.Do("step");
        Assert.True(menu.isPlaying);
        Play.Briefing(2);
        Play.Do("click \"UI Root/Camera/Panel/MissionInfoParent/MissionInfo_C/Start\"", "wait 3");
        AudioSource music = GameObject.Find("!!!FPS Player Main/Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Play.Do("click \"" + Hud + "Touch/Pause\"", "click \"" + Hud + "PauseUI_C/Music\"", "click \"" + Hud + "PauseUI_C/Sound\"", "drag 480 470 560 470 5");
        Assert.False(music.isPlaying);
        Assert.Equal(0.9f, Play.Save.sensitivity, 3);
        SmoothMouseLook look = UnityEngine.Object.FindObjectOfType(typeof(SmoothMouseLook)) as SmoothMouseLook;
        Assert.Equal(Mathf.Lerp(0.3f, 1f, 0.81f), look.userSensitivity, 3);
        Assert.DoesNotContain("On [", Play.Do("show \"" + Hud + "PauseUI_C\""));
        Play.Do("click \"" + Hud + "PauseUI_C/Continue\"");
        Assert.Equal(1f, Time.timeScale);

        Play.Restart();
        Assert.False(Play.Save.isMusicOn || Play.Save.isSoundOn);
        Assert.Equal(0.9f, Play.Save.sensitivity, 3);
        // The menu music starts as its object wakes; with the music off it is stopped.
        Play.Do("wait 1");
        Assert.False(GameObject.Find("UIBackgroundAudio").GetComponent<AudioSource>().isPlaying);
    }

    // A mask hole follows its anchor, set directly as well as found by anchorPath, without an error.
    [Fact]
    public void AMaskHoleFollowsAnAnchorSetDirectly()
    {
        Play.NewGame();
        GameObject anchor = GameObject.Find("UI Root/Camera/Panel/TopBar/ExpFrame");
        MaskHelper hole = new GameObject("Hole").AddComponent<MaskHelper>();
        hole.anchor = anchor;
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { Play.Do("step 2"); } finally { Console.SetOut(console); }
        Assert.DoesNotContain("Error", log.ToString());
        Assert.Equal(anchor.transform.position.x, hole.transform.position.x, 4);
        Assert.Equal(anchor.transform.localScale, hole.transform.localScale);
    }
}
