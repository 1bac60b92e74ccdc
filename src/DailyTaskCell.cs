/*
 * Shows one daily task as a row and lets the player collect its reward. updateData picks the
 * reward icon and amount, and shows either the progress count, a collect button or the collected
 * text. The task in slot 8 gets a GO button in place of its count while unfinished. Collect asks
 * the controller to pay out and flies a copy of the reward icon to the matching top-bar label over
 * one second. addResource then pulses that bar. The row listens to the controller's taskListener
 * from Start to OnDestroy, so progress changes refresh it and the panel's tally.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskCell : MonoBehaviour
{
    public UILabel name;
    public UISprite rewardSprite;
    public UILabel rewardLabel;
    public GameObject btn;
    public UILabel btnLabel;
    public UILabel process;
    public PlayerConfiguration.DailyTask task;
    public int index = 0;
    public DailyTaskViewController dailyTaskViewController;
    public GameObject rewardObject;
    GameObject fly;
    /// <summary>
    /// Set by updateData. Collect uses it to choose the flight target, so updateData must run
    /// before Collect.
    /// </summary>
    bool isGold = false;

    /// <summary>
    /// Runs after the 1 s flight and pulses the bar of the row's currency.
    /// </summary>
    public System.Collections.IEnumerator addResource(bool hasGold)
    {
        yield return new WaitForSeconds(1);
        Destroy(fly);
        if (!hasGold)
        {
            dailyTaskViewController.gameEntry.topBarCashObject.GetComponent<TweenScale>().enabled = true;
            dailyTaskViewController.gameEntry.topBarCashObject.GetComponent<TweenScale>().Reset();

        }
        else
        {
            dailyTaskViewController.gameEntry.topBarGoldObject.GetComponent<TweenScale>().enabled = true;
            dailyTaskViewController.gameEntry.topBarGoldObject.GetComponent<TweenScale>().Reset();
        }
        dailyTaskViewController.gameEntry.updateTopBar();

    }

    public void Collect()
    {
        // Checks completion and collection again, so a click after collecting only refreshes the
        // row.
        if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(task) && !task.isCollected)
        {
            GameSetting.GetInstance().dailyTaskController.getReward(task);
            // The copy is placed under the same parent with the same local scale and position, so
            // it starts where the row's icon sits.
            fly = Instantiate(rewardObject) as GameObject;
            fly.transform.parent = rewardObject.transform.parent;
            fly.transform.localScale = rewardObject.transform.localScale;
            fly.transform.localPosition = rewardObject.transform.localPosition;
            Vector3 target;
            // The target keeps the copy's own z, so the flight moves only in x and y.
            if (isGold)
                target = new Vector3(dailyTaskViewController.gameEntry.topBarLogic.goldLabel.transform.position.x, dailyTaskViewController.gameEntry.topBarLogic.goldLabel.transform.position.y, fly.transform.position.z);
            else
                target = new Vector3(dailyTaskViewController.gameEntry.topBarLogic.cashLabel.transform.position.x, dailyTaskViewController.gameEntry.topBarLogic.cashLabel.transform.position.y, fly.transform.position.z);

            object[] args = new object[]
            {
                "position", target,
                "islocal", false,
                "easetype", iTween.EaseType.easeInQuad,
                "time", 1.0f
            };
            iTween.MoveTo(fly, iTween.Hash(args));
            // Waits as long as the one-second tween before destroying the copy and pulsing the
            // bar.
            StartCoroutine(addResource(isGold));
        }
        else if (task == GameSetting.GetInstance().playerConfiguration.dailyTasks[8])
        {

        }
        // Runs on every click, paid or not, refreshing this row and the panel's tally and button.
        updateData();
        dailyTaskViewController.updateAllTask();
    }

    void OnDestroy()
    {
        GameSetting.GetInstance().dailyTaskController.taskListener -= updateListener;
    }

    void Start()
    {
        GameSetting.GetInstance().dailyTaskController.taskListener += updateListener;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void updateData()
    {

        // index is 0-based, so the first row reads "1." followed by the task name.
        name.text = "" + (index + 1) + "." + task.name;
        // A task with both cash and gold rewards shows only the cash amount here and flies to the
        // cash label.
        if (task.cashReward > 0)
        {
            rewardSprite.spriteName = "cash";
            rewardSprite.MakePixelPerfect();
            rewardLabel.text = "*" + task.cashReward;
            isGold = false;
        }
        else
        {
            rewardSprite.spriteName = "gold";
            rewardSprite.MakePixelPerfect();
            rewardLabel.text = "*" + task.goldReward;
            isGold = true;
        }
        if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(task) && !task.isCollected)
        {
            process.gameObject.SetActive(false);
            btn.SetActive(true);
            btnLabel.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask14");
        }
        else if (task.isCollected)
        {
            process.gameObject.SetActive(true);
            btn.SetActive(false);
            process.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask3");
        }
        else
        {
            process.gameObject.SetActive(true);
            btn.SetActive(false);
            process.text = "" + task.process + "/" + task.goalProcess;

            if (task == GameSetting.GetInstance().playerConfiguration.dailyTasks[8])
            {
                process.gameObject.SetActive(false);
                btn.SetActive(true);
                btnLabel.text = "GO";


            }

        }
    }

    /// <summary>
    /// Called by taskListener whenever the controller records an event.
    /// </summary>
    public void updateListener()
    {
        updateData();
        dailyTaskViewController.updateAllTask();
    }
}
