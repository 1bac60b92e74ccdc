/*
 * Runs the daily-task panel. updateData rebuilds one DailyTaskCell for each of the first three
 * picked tasks and counts how many are finished. The collect-all button is enabled only when all
 * three are done and the bonus is unpaid. OnReward pays that bonus and flies copies of the gold
 * and cash icons to the top bar along curved paths. One second later, addResource pulses the bars
 * and refreshes the entry screen. Rows call updateAllTask after their own changes to redraw only
 * the tally and button, and OnClose refreshes the entry screen and destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskViewController : MonoBehaviour
{
    public GameEntry gameEntry;
    public GameObject cell;
    public Transform cellParent;
    public UILabel finishAllTaskLabel;
    public UISprite rewardBtnBg;
    public GameObject goldObject;
    public GameObject cashObject;
    /// <summary>
    /// Set only by updateAllTask and updateData. OnReward does nothing while it is false.
    /// </summary>
    private bool canCollectAll = false;
    GameObject flyingCash;
    GameObject flyingGold;

    private bool isAnimation = false;

    public System.Collections.IEnumerator addResource(bool hasGold)
    {
        yield return new WaitForSeconds(1);
        Destroy(flyingCash);
        Destroy(flyingGold);
        // The gold bar pulses only when hasGold is true, while the cash bar always pulses.
        // OnReward passes true.
        if (hasGold)
        {
            gameEntry.topBarGoldObject.GetComponent<TweenScale>().enabled = true;
            gameEntry.topBarGoldObject.GetComponent<TweenScale>().Reset();
        }
        gameEntry.topBarCashObject.GetComponent<TweenScale>().enabled = true;
        gameEntry.topBarCashObject.GetComponent<TweenScale>().Reset();
        gameEntry.updateTopBar();
        gameEntry.updateData();

    }

    public void OnClose()
    {
        gameEntry.updateData();
        gameEntry.updateTopBar();
        Destroy(gameObject);
    }

    public void OnReward()
    {

        if (canCollectAll)
        {
            PlayerConfiguration.DailyTask[] todayTasks = GameSetting.GetInstance().dailyTaskController.todayTask();
            // Moves the bonus entry's progress up to its goal, because getReward checks progress
            // before paying.
            todayTasks[3].process = todayTasks[3].goalProcess;
            GameSetting.GetInstance().dailyTaskController.getReward(todayTasks[3]);
            flyingGold = Instantiate(goldObject) as GameObject;
            flyingCash = Instantiate(cashObject) as GameObject;
            flyingGold.transform.parent = goldObject.transform.parent;
            flyingGold.transform.localScale = goldObject.transform.localScale;
            flyingGold.transform.localPosition = goldObject.transform.localPosition;
            flyingCash.transform.parent = cashObject.transform.parent;
            flyingCash.transform.localScale = cashObject.transform.localScale;
            flyingCash.transform.localPosition = cashObject.transform.localPosition;

            // The middle point mirrors the label's x across the start and averages the y values,
            // so the path bows outward. For example, start (1, 0) and label (3, 2) give a middle
            // point of (-1, 1).
            Vector3 cashMid = new Vector3(2 * flyingCash.transform.position.x - gameEntry.topBarLogic.cashLabel.transform.position.x, (flyingCash.transform.position.y + gameEntry.topBarLogic.cashLabel.transform.position.y) / 2, flyingCash.transform.position.z);
            // The path runs from start to middle to the label, keeping the copy's z throughout.
            Vector3[] cashPath = new Vector3[] { flyingCash.transform.position, cashMid, new Vector3(gameEntry.topBarLogic.cashLabel.transform.position.x, gameEntry.topBarLogic.cashLabel.transform.position.y, flyingCash.transform.position.z) };
            object[] cashArgs = new object[]
            {
                "path", cashPath,
                "islocal", false,
                "easetype", iTween.EaseType.easeInQuad,
                "time", 1.0f
            };
            iTween.MoveTo(flyingCash, iTween.Hash(cashArgs));
            Vector3 goldMid = new Vector3(2 * flyingGold.transform.position.x - gameEntry.topBarLogic.goldLabel.transform.position.x, (flyingGold.transform.position.y + gameEntry.topBarLogic.goldLabel.transform.position.y) / 2, flyingGold.transform.position.z);
            Vector3[] goldPath = new Vector3[] { flyingGold.transform.position, goldMid, new Vector3(gameEntry.topBarLogic.goldLabel.transform.position.x, gameEntry.topBarLogic.goldLabel.transform.position.y, flyingGold.transform.position.z) };
            object[] goldArgs = new object[]
            {
                "path", goldPath,
                "islocal", false,
                "easetype", iTween.EaseType.easeInQuad,
                "time", 1.0f
            };
            iTween.MoveTo(flyingGold, iTween.Hash(goldArgs));
            StartCoroutine(addResource(true));
            // Once getReward has marked the bonus collected, this greys the button and clears
            // canCollectAll, so a second tap does nothing.
            updateAllTask();
        }

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void updateAllTask()
    {
        PlayerConfiguration.DailyTask[] todayTasks = GameSetting.GetInstance().dailyTaskController.todayTask();
        int completedCount = 0;
        for (int i = 0; i < 3; ++i)
        {
            if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(todayTasks[i]))
            {
                completedCount++;
            }
        }

        finishAllTaskLabel.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask13") + " " + completedCount + "/3";
        if (completedCount == 3 && !todayTasks[3].isCollected)
        {
            rewardBtnBg.spriteName = "b1";
            canCollectAll = true;
        }
        else
        {
            rewardBtnBg.spriteName = "grayBtn";
            canCollectAll = false;
        }

    }

    public void updateData()
    {

        PlayerConfiguration.DailyTask[] todayTasks = GameSetting.GetInstance().dailyTaskController.todayTask();
        // With fewer than four picked tasks, entry 3 is null and the panel closes itself.
        if (todayTasks[3] == null)
        {
            Destroy(gameObject);
            return;
        }
        int completedCount = 0;
        // Old rows are cleared first. Destroy takes effect at the end of the frame, not at once.
        foreach (Transform child in cellParent)
        {
            Destroy(child.gameObject);
        }

        // Only entries 0–2 get rows. Entry 3, the bonus, appears only through the tally label and
        // button.
        for (int i = 0; i < 3; ++i)
        {
            GameObject cellObject = Instantiate(cell) as GameObject;
            cellObject.transform.parent = cellParent;
            cellObject.transform.localPosition = new Vector3(0, 0, 0);
            cellObject.transform.localScale = new Vector3(1, 1, 1);
            // index, task and the controller are set before updateData, which reads them.
            cellObject.GetComponent<DailyTaskCell>().index = i;
            cellObject.GetComponent<DailyTaskCell>().task = todayTasks[i];
            cellObject.GetComponent<DailyTaskCell>().dailyTaskViewController = this;
            cellObject.GetComponent<DailyTaskCell>().updateData();
            if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(todayTasks[i]))
            {
                completedCount++;
            }
        }
        // Lays out the new rows in the grid.
        cellParent.GetComponent<UIGrid>().Reposition();

        // Two finished tasks, for example, show the localized text followed by "2/3".
        finishAllTaskLabel.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask13") + " " + completedCount + "/3";
        if (completedCount == 3 && !todayTasks[3].isCollected)
        {
            rewardBtnBg.spriteName = "b1";
            canCollectAll = true;
        }
        else
        {
            rewardBtnBg.spriteName = "grayBtn";
            canCollectAll = false;
        }
    }

}
