using UnityEngine;

public class EndlessSniperMissionViewController : MonoBehaviour
{
	public GameEntry gameEntry;
	public string levelName;

	public void OnClose()
	{
		Destroy(gameObject);
	}

	public void OnStart()
	{
		LevelController.GetInstance().loadLevelWithLoadingScen(levelName);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			OnClose();
		}
	}

	public void updateData()
	{
	}
}
