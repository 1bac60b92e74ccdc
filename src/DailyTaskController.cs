/*
 * Keeps ten daily-task slots in the player configuration, one for each Type value, and rolls a
 * fresh set on each new local day. checkTime clears every slot and marks four as today's tasks:
 * one of slots 0–2, one of 3–5, one of 6–7, and slot 9 every time. It gives every slot a goal, a
 * reward and a localized name. addTaskRecord advances a slot when the game reports an event and
 * then fires taskListener so open UI can refresh. todayTask collects the marked slots, getReward
 * pays one out, and the other queries feed badges and buttons.
 */
using System;
using UnityEngine;

public class DailyTaskController
{
    /// <summary>
    /// Fired after each accepted addTaskRecord call, even when no progress changed.
    /// </summary>
    public Action taskListener;
    private GameSetting gameSetting;

    public DailyTaskController(GameSetting gameSetting)
    {
        this.gameSetting = gameSetting;
        // checkTime indexes slots 0..9. A missing or shorter array is replaced with blank tasks,
        // losing its progress, and checkTime draws today's tasks again.
        if (gameSetting.playerConfiguration.dailyTasks == null || gameSetting.playerConfiguration.dailyTasks.Length < 10)
        {
            gameSetting.playerConfiguration.dailyTasks = new PlayerConfiguration.DailyTask[10];
            for (int i = 0; i < 10; ++i)
            {
                gameSetting.playerConfiguration.dailyTasks[i] = new PlayerConfiguration.DailyTask();
            }
            gameSetting.playerConfiguration.lastChekDailyTaskTime = "0";
        }
        checkTime();

    }

    public void addTaskRecord(Type type)
    {
        // Records nothing until tutorials are over and more than one mission is complete. It also
        // needs at least ten slots, so slot 9 exists.
        if (gameSetting.isTutorialsOver && gameSetting.playerConfiguration.completeMissionsCount > 1 && gameSetting.playerConfiguration.dailyTasks != null && gameSetting.playerConfiguration.dailyTasks.Length > 9)
        {
            // Each Type value is the index of its slot. Progress stops at the goal and counts only
            // on slots picked for today.
            if (type <= Type.COMPELETEALL)
            {
                if (gameSetting.playerConfiguration.dailyTasks[(int)type].process < gameSetting.playerConfiguration.dailyTasks[(int)type].goalProcess && gameSetting.playerConfiguration.dailyTasks[(int)type].isDailyTask)
                {
                    gameSetting.playerConfiguration.dailyTasks[(int)type].process++;
                }
            }
            if (taskListener != null)
            {
                taskListener();
            }
        }
    }

    public void checkTime()
    {
        // Ticks are 100 ns units: dividing by 10,000,000 gives seconds, and then by 60, 60 and 24
        // gives a whole day number.
        var beforeDayLong = long.Parse(gameSetting.playerConfiguration.lastChekDailyTaskTime) / 10000000 / 60 / 60 / 24;
        var nowDayLong = DateTime.Now.ToLocalTime().Ticks / 10000000 / 60 / 60 / 24;
        // Stored on every call, so the next check compares against the last check, not the last
        // roll.
        gameSetting.playerConfiguration.lastChekDailyTaskTime = DateTime.Now.ToLocalTime().Ticks.ToString();
        // A check at 23:59 and another at 00:01 fall on consecutive day numbers and roll new
        // tasks. Two checks on the same day keep progress, and a clock moved backward rolls
        // nothing.
        if (nowDayLong > beforeDayLong)
        {
            for (int i = 0; i < 10; i++)
            {
                gameSetting.playerConfiguration.dailyTasks[i] = new PlayerConfiguration.DailyTask();
            }
            // Integer Random.Range leaves out its upper bound, so these pick 0–2, 3–5 and 6–7.
            gameSetting.playerConfiguration.dailyTasks[UnityEngine.Random.Range(0, 3)].isDailyTask = true;
            gameSetting.playerConfiguration.dailyTasks[UnityEngine.Random.Range(3, 6)].isDailyTask = true;
            gameSetting.playerConfiguration.dailyTasks[UnityEngine.Random.Range(6, 8)].isDailyTask = true;
            gameSetting.playerConfiguration.dailyTasks[9].isDailyTask = true;

            // Every slot gets values, picked or not. Each coin flip pairs the smaller goal with
            // the smaller reward: slot 0 is 100 for 1000 cash or 200 for 2000.
            for (int i = 0; i < 10; i++)
            {
                PlayerConfiguration.DailyTask task = gameSetting.playerConfiguration.dailyTasks[i];
                switch (i)
                {
                    case 0:
                        bool isBig = UnityEngine.Random.Range(0, 2) == 0;
                        task.goalProcess = isBig ? 100 : 200;
                        task.cashReward = isBig ? 1000 : 2000;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask1") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask2");
                        break;
                    case 1:
                        bool isBig1 = UnityEngine.Random.Range(0, 2) == 0;
                        task.goalProcess = isBig1 ? 50 : 100;
                        task.cashReward = isBig1 ? 1000 : 2000;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask3") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask4");
                        break;
                    case 2:
                        bool isBig2 = UnityEngine.Random.Range(0, 2) == 0;
                        task.goalProcess = isBig2 ? 3 : 5;
                        task.cashReward = isBig2 ? 500 : 1000;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask3") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask5");
                        break;
                    case 3:
                        task.goalProcess = 1;
                        task.goldReward = 3;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask6");
                        break;
                    case 4:
                        task.goalProcess = 1;
                        task.goldReward = 2;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask7");
                        break;

                    case 5:
                        bool isBig3 = UnityEngine.Random.Range(0, 2) == 0;
                        task.goalProcess = isBig3 ? 25 : 50;
                        task.goldReward = isBig3 ? 2 : 5;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask8") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask2");

                        break;
                    case 6:
                        bool isBig4 = UnityEngine.Random.Range(0, 2) == 0;
                        task.goalProcess = isBig4 ? 1 : 3;
                        task.goldReward = isBig4 ? 2 : 4;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask9") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask10");
                        break;
                    case 7:
                        task.goalProcess = 3;
                        task.goldReward = 5;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask11") + " " + task.goalProcess.ToString() + " " + gameSetting.wordManager.GetWord("uiDailyTask12");
                        break;
                    case 8:
                        task.goalProcess = 1;
                        task.goldReward = 8;
                        task.name = "Complete an offer on the OfferWall";
                        break;
                    case 9:
                        task.goalProcess = 1;
                        task.cashReward = 2500;
                        task.goldReward = 4;
                        task.name = gameSetting.wordManager.GetWord("uiDailyTask13");
                        break;
                }
            }
        }
    }

    public void getReward(PlayerConfiguration.DailyTask task)
    {
        // Pays a task once: after cash and gold are added, the collected flag is set and the game
        // is saved.
        if (task.process >= task.goalProcess && task.isDailyTask && !task.isCollected)
        {
            ThirdPartUtil.CountlyEvent("DAILY_TASK", "TASK", task.name);
            gameSetting.addCash(task.cashReward);
            gameSetting.addGold(task.goldReward);
            task.isCollected = true;
            gameSetting.save();
        }
    }

    /// <summary>
    /// Reads entries 0–3 of todayTask and returns true for a finished but unpaid task among the
    /// first three. It also returns true for the bonus entry once all three are finished and the
    /// bonus is unpaid.
    /// </summary>
    public bool hasCompletedMissionButNotGetReward()
    {

        PlayerConfiguration.DailyTask[] todayTasks = todayTask();
        int completedCount = 0;
        for (int i = 0; i < 3; ++i)
        {
            if (isTaskCompleted(todayTasks[i]))
            {
                completedCount++;
            }
            if (isTaskCompleted(todayTasks[i]) && !todayTasks[i].isCollected)
            {
                return true;
            }
        }
        if (completedCount == 3 && !todayTasks[3].isCollected)
            return true;
        return false;
    }

    /// <summary>
    /// True only when every entry todayTask returns is collected.
    /// </summary>
    public bool isAllCollect()
    {
        foreach (PlayerConfiguration.DailyTask task in todayTask())
        {
            if (!task.isCollected)
            {
                return false;
            }
        }
        return true;
    }

    public bool isTaskCompleted(PlayerConfiguration.DailyTask task)
    {
        // Only slots picked for today can complete, even if an unpicked slot reaches its goal.
        return task.process >= task.goalProcess && task.isDailyTask;
    }

    /// <summary>
    /// Fills picked slots in slot order. After checkTime, entries 0–2 are the three picked tasks
    /// and entry 3 is slot 9. If fewer than four slots are picked, the trailing entries stay null.
    /// </summary>
    public PlayerConfiguration.DailyTask[] todayTask()
    {
        PlayerConfiguration.DailyTask[] tasks = new PlayerConfiguration.DailyTask[4];
        int count = 0;
        for (int i = 0; i < 10; i++)
        {
            if (gameSetting.playerConfiguration.dailyTasks[i].isDailyTask)
            {
                tasks[count++] = gameSetting.playerConfiguration.dailyTasks[i];
            }
        }
        return tasks;
    }

    /// <summary>
    /// The order matters: each value is the index of its slot in dailyTasks and of its case in
    /// checkTime.
    /// </summary>
    public enum Type
    {
        KILL_ZOMBIE,
        HEADSHOT,
        COMPLETEMISSION,
        GETS,
        COMPELETE_PROTECT_MISSION,
        KILL_ZOMBIE_WITH_GENERAD,
        UPGRADE_WEAPON,
        PLAY_SPINNER,
        OFFWALL,
        COMPELETEALL
    }

}
