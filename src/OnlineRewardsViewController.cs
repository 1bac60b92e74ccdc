/*
 * Shows the online countdown reward and pays it out. Each frame, updateData checks CountdownTimer.
 * When a step has ended, it adds the step's resource to the save, restarts the timer and refreshes
 * the top bar and the entry, then draws the labels. Escape closes the view only after the
 * tutorials are over.
 */
using UnityEngine;

public class OnlineRewardsViewController : MonoBehaviour
{
	public TopBarLogic topBarLogic;
	public GameEntry gameEntry;
	public UILabel stepLabel;
	public UILabel timeLabel;
	public UILabel goldLabel;
	public UILabel cashLabel;

	public void OnClose()
	{
		gameEntry.updateData();
		Destroy(gameObject);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			OnClose();
			return;
		}
		updateData();
	}

	public void updateData()
	{
		if (CountdownTimer.IsEnd())
		{
			GameSetting.GetInstance().addResource(CountdownTimer.GetResource());
			CountdownTimer.DoStart();
			topBarLogic.updateUserInfo();
			gameEntry.updateData();
		}
		Resource resource = CountdownTimer.GetResource();
		stepLabel.text = CountdownTimer.StepNum().ToString();
		goldLabel.text = "*" + resource.gold;
		cashLabel.text = "*" + resource.cash;
		int time = (int)CountdownTimer.GetTime();
		// For example, 125 seconds shows 02:05.
		timeLabel.text = string.Format("{0:00}:{1:00}", time / 60, time % 60);
	}
}
