/*
 * Destroys its own object on OnClose, or when Escape is released once tutorials are over.
 */
using UnityEngine;

public class EndlessSniperMissionViewController : MonoBehaviour
{
	public GameEntry gameEntry;

	public void OnClose()
	{
		Destroy(gameObject);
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
