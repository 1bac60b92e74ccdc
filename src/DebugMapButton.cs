/*
 * Labels the button with missionIndex and sends that index to "PanelLogic" as OnShowMissionInfo on
 * click.
 */
using UnityEngine;

public class DebugMapButton : MonoBehaviour
{
	public int missionIndex;
	public UILabel label;

	void Start ()
	{
		label.text = missionIndex.ToString ();
	}

	void OnClick ()
	{
		GameObject.Find ("PanelLogic").SendMessage ("OnShowMissionInfo", missionIndex);
	}
}
