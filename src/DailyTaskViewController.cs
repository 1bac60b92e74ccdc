using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel showing today's three tasks as rows, plus a button for the complete-all reward.
/// </summary>
public class DailyTaskViewController : MonoBehaviour
{
    public GameEntry gameEntry;
    public GameObject cell;
    public Transform cellParent;
    public UILabel finishAllTaskLabel;
    public UISprite rewardBtnBg;
    public GameObject goldObject;
    public GameObject cashObject;
    private bool canCollectAll = false;
    GameObject fc;
    GameObject fg;

    private bool isAnimation = false;

    /// <summary>
    /// Called with true because the complete-all reward pays both gold and cash. Cash always pulses
    /// here.
    /// </summary>
    public System.Collections.IEnumerator addResource(bool hasGold)
    {
        yield return new WaitForSeconds(1);
        Destroy(fc);
        Destroy(fg);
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
            // getReward needs process >= goalProcess. Setting it here lets the complete-all reward
            // pay once the three tasks are done.
            todayTasks[3].process = todayTasks[3].goalProcess;
            GameSetting.GetInstance().dailyTaskController.getReward(todayTasks[3]);
            fg = Instantiate(goldObject) as GameObject;
            fc = Instantiate(cashObject) as GameObject;
            fg.transform.parent = goldObject.transform.parent;
            fg.transform.localScale = goldObject.transform.localScale;
            fg.transform.localPosition = goldObject.transform.localPosition;
            fc.transform.parent = cashObject.transform.parent;
            fc.transform.localScale = cashObject.transform.localScale;
            fc.transform.localPosition = cashObject.transform.localPosition;

            // The middle waypoint mirrors the label's x around the icon and sits halfway in y, so
            // the path bows outward. With the icon at x 0 and the label at x 1, the midpoint x is
            // -1.
            Vector3 targetMid = new Vector3(2 * fc.transform.position.x - gameEntry.topBarLogic.cashLabel.transform.position.x, (fc.transform.position.y + gameEntry.topBarLogic.cashLabel.transform.position.y) / 2, fc.transform.position.z);
            Vector3[] pathsc = new Vector3[] { fc.transform.position, targetMid, new Vector3(gameEntry.topBarLogic.cashLabel.transform.position.x, gameEntry.topBarLogic.cashLabel.transform.position.y, fc.transform.position.z) };
            object[] argsc = new object[]
            {
                "path", pathsc,
                "islocal", false,
                "easetype", iTween.EaseType.easeInQuad,
                "time", 1.0f
            };
            iTween.MoveTo(fc, iTween.Hash(argsc));
            Vector3 targetMid1 = new Vector3(2 * fg.transform.position.x - gameEntry.topBarLogic.goldLabel.transform.position.x, (fg.transform.position.y + gameEntry.topBarLogic.goldLabel.transform.position.y) / 2, fg.transform.position.z);
            Vector3[] pathsg = new Vector3[] { fg.transform.position, targetMid1, new Vector3(gameEntry.topBarLogic.goldLabel.transform.position.x, gameEntry.topBarLogic.goldLabel.transform.position.y, fg.transform.position.z) };
            object[] argsg = new object[]
            {
                "path", pathsg,
                "islocal", false,
                "easetype", iTween.EaseType.easeInQuad,
                "time", 1.0f
            };
            iTween.MoveTo(fg, iTween.Hash(argsg));
            // The 1 s wait matches the 1.0 s tween, so the icons land before the top bar updates.
            StartCoroutine(addResource(true));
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

    /// <summary>
    /// Refreshes only the summary and the button, not the rows. Cells call this after each change.
    /// </summary>
    public void updateAllTask()
    {
        PlayerConfiguration.DailyTask[] todayTasks = GameSetting.GetInstance().dailyTaskController.todayTask();
        int completeM = 0;
        for (int i = 0; i < 3; ++i)
        {
            if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(todayTasks[i]))
            {
                completeM++;
            }
        }

        finishAllTaskLabel.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask13") + " " + completeM + "/3";
        // The button is live only when all three tasks are done and the reward is untaken. Its
        // sprite shows which.
        if (completeM == 3 && !todayTasks[3].isCollected)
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
        if (todayTasks[3] == null)
        {
            Destroy(gameObject);
            return;
        }
        int completeM = 0;
        // Old rows are destroyed, and their OnDestroy drops their task listener.
        foreach (Transform child in cellParent)
        {
            Destroy(child.gameObject);
        }

        // Only the first three active tasks get rows. todayTasks[3] is the complete-all reward,
        // reached through the button.
        for (int i = 0; i < 3; ++i)
        {
            GameObject g = Instantiate(cell) as GameObject;
            g.transform.parent = cellParent;
            g.transform.localPosition = new Vector3(0, 0, 0);
            g.transform.localScale = new Vector3(1, 1, 1);
            g.GetComponent<DailyTaskCell>().index = i;
            g.GetComponent<DailyTaskCell>().task = todayTasks[i];
            g.GetComponent<DailyTaskCell>().dailyTaskViewController = this;
            g.GetComponent<DailyTaskCell>().updateData();
            if (GameSetting.GetInstance().dailyTaskController.isTaskCompleted(todayTasks[i]))
            {
                completeM++;
            }
        }
        cellParent.GetComponent<UIGrid>().Reposition();

        finishAllTaskLabel.text = GameSetting.GetInstance().wordManager.GetWord("uiDailyTask13") + " " + completeM + "/3";
        if (completeM == 3 && !todayTasks[3].isCollected)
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
