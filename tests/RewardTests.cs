/*
 * Drives the map's daily-task and online-reward panels through Play's command lines, on a new save
 * for each test. Each test edits the save, saves it and restarts, so that the values are read back
 * the way a new run reads them. Veteran builds the shared starting point. The tests then check the
 * saved task slots, process counters and resources against what the panels paid and showed. A
 * change to a save field only counts once Setting.save and Play.Restart have both run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Daily tasks and online rewards on the map.
public class RewardTests
{
    // A player past the tutorial with two missions done (the daily tasks count from then on), on the map.
    static void Veteran(int experience = 0)
    {
        // LevelController's instance is shared by every test, and ScoreTests leaves a
        // MissionReward in transmitObject, so it is cleared before the game starts.
        LevelController.GetInstance().transmitObject = null;
        Play.NewGame();
        // State 49 is the state TutorialTests reach at the tutorials' end. Two completed missions
        // is where kill records start counting, as the kill test shows by getting no progress at a
        // count of 1.
        Play.Save.tutorialsState = 49;
        Play.Save.completeMissionsCount = 2;
        Play.Save.experience = experience;
        // Saved and restarted so these fields are loaded as a new run reads them, which is when
        // the daily tasks are dealt.
        Play.Setting.save();
        Play.Restart();
    }

    /// <summary>
    /// Indexes of the active slots among the first ten. It throws if the saved list is shorter than
    /// ten, so it is only called after a restart has dealt a full list again.
    /// </summary>
    static int[] Active() { return Enumerable.Range(0, 10).Where(i => Play.Save.dailyTasks[i].isDailyTask).ToArray(); }

    [Fact]
    public void ANewDaySetsThreeTasksAndTheAllTasksRewardAndTheSameDayKeepsThem()
    {
        Veteran();
        int[] slots = Active();
        // Four active slots: one drawn from 0-2, one from 3-5, one from 6-7, and slot 9, which the
        // test name calls the all-tasks reward. Slot 8 is never active.
        Assert.Equal(4, slots.Length);
        Assert.InRange(slots[0], 0, 2);
        Assert.InRange(slots[1], 3, 5);
        Assert.InRange(slots[2], 6, 7);
        Assert.Equal(9, slots[3]);
        PlayerConfiguration.DailyTask t = Play.Save.dailyTasks[slots[0]];
        // The name carries the goal count as a separate word, e.g. a goal of 30 must appear as "
        // 30 ".
        Assert.Contains(" " + t.goalProcess + " ", t.name);
        Assert.True(t.cashReward > 0);
        // Progress is set on the live object and saved, so the restart below checks that it
        // survives the same day.
        t.process = 1;
        Play.Setting.save();

        Play.Restart();
        Assert.Equal(slots, Active());
        Assert.Equal(1, Play.Save.dailyTasks[slots[0]].process);

        // Moving the last check back one day makes the next start see a new day. The tasks are
        // dealt again and every process, the 1 set above included, is back to 0.
        Play.Save.lastChekDailyTaskTime = DateTime.Now.AddDays(-1).Ticks.ToString();
        Play.Setting.save();
        Play.Restart();
        Assert.Equal(4, Active().Length);
        Assert.All(Play.Save.dailyTasks, d => Assert.Equal(0, d.process));

        // A save whose task list is short, checked today: the map opens on today's tasks drawn again.
        Play.Save.dailyTasks = Play.Save.dailyTasks.Take(5).ToArray();
        Play.Setting.save();
        Play.Restart();
        Assert.Equal(4, Active().Length);
        Assert.Contains("Bottom/DailyTasks (button)", Play.Do("show"));
    }

    [Fact]
    public void KillsMoveTheKillTaskWhoseRewardIsPaidOnceThenAllThreePayTheAllTasksReward()
    {
        Veteran();
        // Slot 0 is taken as the kill task. The assert guards that seed 1 dealt it, since the
        // first slot is drawn from 0-2.
        PlayerConfiguration.DailyTask kill = Play.Save.dailyTasks[0];
        Assert.True(kill.isDailyTask);
        // With the count at 1 a kill record is not counted and process stays 0. The count goes
        // back to 2 before the mission.
        Play.Save.completeMissionsCount = 1;
        Play.Setting.dailyTaskController.addTaskRecord(DailyTaskController.Type.KILL_ZOMBIE);
        Assert.Equal(0, kill.process);
        Play.Save.completeMissionsCount = 2;
        // Opens and starts mission 2, then fires for at most 60 rounds until the street level is
        // left. The assert expects six kills recorded by then.
        Play.Do("send PanelLogic OnShowMissionInfo 2", "click MissionInfo_C/Start", "wait 3");
        for (int i = 0; i < 60 && Application.loadedLevelName == "street"; i++)
            Play.Do("send \"!!!FPS Player Main\" OnStartFire", "send \"!!!FPS Player Main\" OnStopFire", "wait 1");
        Assert.Equal(6, kill.process);
        Application.LoadLevel("GamePanel");
        Play.Do("step 2");
        // goalProcess more records on top of 6 must leave process equal to goalProcess, so the
        // counter stops at its goal.
        for (int i = 0; i < kill.goalProcess; i++)
            Play.Setting.dailyTaskController.addTaskRecord(DailyTaskController.Type.KILL_ZOMBIE);
        Assert.Equal(kill.goalProcess, kill.process);

        // Collect on the finished kill row pays its cashReward only. Gold stays the same, and only
        // the cash counter plays its scale tween.
        int cash = Play.Save.resource.cash, gold = Play.Save.resource.gold;
        Play.Do("send PanelLogic OnDailyTasks", "click Collect", "wait 1.1");
        Assert.Equal(cash + kill.cashReward, Play.Save.resource.cash);
        Assert.Equal(gold, Play.Save.resource.gold);
        Assert.Contains("Process: \"" + Play.Setting.wordManager.GetWord("uiDailyTask3") + "\"", Play.Do("show Cells"));
        Assert.True(GameObject.Find("TopBar/Cash").GetComponent<TweenScale>().enabled);
        Assert.False(GameObject.Find("TopBar/Gold").GetComponent<TweenScale>().enabled);
        // A paid row offers no second Collect.
        Assert.DoesNotContain("Collect", Play.Do("show \"Cells/Cell(Clone)#0\""));

        // The other two dealt tasks, from slots 3-5 and 6-7, are marked complete directly. The
        // kill task and the all-tasks slot are skipped.
        foreach (int i in Active().Skip(1).Take(2)) Play.Save.dailyTasks[i].process = Play.Save.dailyTasks[i].goalProcess;
        // Reopening the panel reads the new process values, and the two Collects pay the two rows.
        Play.Do("click DailyTasks(Clone)/Close", "send PanelLogic OnDailyTasks", "click Collect", "click Collect", "wait 1.1");
        cash = Play.Save.resource.cash;
        gold = Play.Save.resource.gold;
        Assert.Contains("Reward/Bg [b1]", Play.Do("show DailyTasks(Clone)"));
        // Reward is clicked twice, a second apart. The asserted total after both clicks is 2500
        // cash and 4 gold, and after Close the map's daily-tasks button is gone.
        Play.Do("click DailyTasks(Clone)/Reward", "wait 1.1", "click DailyTasks(Clone)/Reward");
        Assert.Equal(cash + 2500, Play.Save.resource.cash);
        Assert.Equal(gold + 4, Play.Save.resource.gold);
        Play.Do("click DailyTasks(Clone)/Close");
        Assert.Null(GameObject.Find("Bottom/DailyTasks"));
    }

    [Fact]
    public void AnOnlineRewardIsPaidOnceFromLevelFiveAfterItsTimeAndTheNextStepStarts()
    {
        // 600 experience, below the 1000 (50 * 5 * 4) that the test sets later for level five, so
        // the reward must not be paid yet.
        Veteran(50 * 4 * 3);
        int step = CountdownTimer.StepNum();
        Resource reward = CountdownTimer.GetResource();
        int cash = Play.Save.resource.cash, gold = Play.Save.resource.gold;
        Play.Do("send PanelLogic OnOnlineRewards");
        // Runs past the step's time in 0.5 s frames. The clock shows 00:00, but the step and the
        // cash are unchanged.
        Host.Run(CountdownTimer.GetTime() + 1f, 0.5f);
        Assert.Equal(step, CountdownTimer.StepNum());
        Assert.Equal(cash, Play.Save.resource.cash);
        Assert.Contains("Time: \"00:00\"", Play.Do("show OnlineRewards(Clone)"));

        // With 1000 experience, three frames pay the waiting reward. The step then wraps within
        // five: step 5 goes to 1, step 2 goes to 3.
        Play.Save.experience = 50 * 5 * 4;
        Play.Do("step 3");
        Assert.Equal(step % 5 + 1, CountdownTimer.StepNum());
        Assert.Equal(cash + reward.cash, Play.Save.resource.cash);
        Assert.Equal(gold + reward.gold, Play.Save.resource.gold);
        // A further second must not pay a second time: cash stays at one payment.
        string screen = Play.Do("wait 1", "show OnlineRewards(Clone)");
        Assert.Contains("Step: \"" + (step % 5 + 1) + "\"", screen);
        Assert.Equal(cash + reward.cash, Play.Save.resource.cash);
    }

    [Fact]
    public void TheOnlineRewardClockKeepsOneSecondASecondAcrossMapReloads()
    {
        Veteran();
        int step = CountdownTimer.StepNum();
        float time = CountdownTimer.GetTime();
        // The map is reloaded and run for 10 s in 0.4 s frames. The remaining time must drop by
        // 9-10 s, so the reload neither resets nor speeds up the clock.
        Application.LoadLevel("GamePanel");
        Host.Run(10f, 0.4f);
        Assert.Equal(step, CountdownTimer.StepNum());
        Assert.InRange(CountdownTimer.GetTime(), time - 10f, time - 9f);
    }
}
