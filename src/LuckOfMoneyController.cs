using UnityEngine;

/// <summary>
/// Money-bonus popup. Its clip plays when it appears.
/// </summary>
public class LuckOfMoneyController : MonoBehaviour {
	public GameObject pushNotificationObject;
	public AudioClip clip;
	public Resource resource;
	public UISprite cashSign;
	public UILabel word;
	public UILabel numLabel;

	// Use this for initialization
	void Start () {
		NGUITools.PlaySound(clip);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			OnClose();
		}
	}

	public void OnClose()
	{
		Destroy(gameObject);
	}	

	/// <summary>
	/// Confirm leads to the bank for the currency that is short, then removes the popup.
	/// </summary>
	public void OnConfirm()
	{
		pushNotificationObject.SendMessage(resource.gold > 0 ? "OnPushToBankLuckOfMoney" : "OnPushToBankLuckOfMoneyCash", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}

	public void updateData()
	{
        // Any gold takes priority. Cash is shown only when gold is zero or less, even if cash is
        // zero.
        if (resource.gold > 0)
        {
            numLabel.text = resource.gold.ToString();
            cashSign.spriteName = "gold";
            word.text = GameSetting.GetInstance().wordManager.GetWord("uiLuckOfMoneyController2");
        }
        else
        {
            numLabel.text = resource.cash.ToString();
            cashSign.spriteName = "cash";
            word.text = GameSetting.GetInstance().wordManager.GetWord("uiLuckOfMoneyController1");
        }
	}
}
