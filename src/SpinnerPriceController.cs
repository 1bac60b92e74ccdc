/*
 * Prize popup: setSlotContent fills in the won item, and OnClose hands control back to
 * SpinnerManager.OnClosePrize, which pays out before the popup destroys itself. For gear the
 * player already owns, it shows the compensation instead, using the same ownership test and
 * resource that OnClosePrize applies.
 */
using UnityEngine;

public class SpinnerPriceController : MonoBehaviour
{
	public SpinnerManager spinnerManager;

	public AudioClip clip;
	public UISprite sprite;
	public UILabel label;

	public string debugName;

	public UILabel hadWord;

	/// <summary>
	/// Pays out before destroying the popup; spinnerManager must already be set, as ShowPrize does.
	/// </summary>
	public void OnClose(){
		spinnerManager.OnClosePrize ();
		Destroy(this.gameObject); 
	}

	public void setSlotContent(int count,string name){
		debugName = name;
		sprite.spriteName = name;
		// compensation and owned change only for gear names whose item is already in the pack,
		// each test reading the same weaponConfiguration entry that OnClosePrize grants.
		Resource compensation = new Resource (0, 0);
		bool owned = false;
		if ((name=="glove1") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [0].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.gloves [0].resource;
			owned = true;
		}
		if ((name=="glove2") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [1].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.gloves [1].resource;
			owned = true;
		}
		if ((name=="glove3") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [2].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.gloves [2].resource;
			owned = true;
		}
		if ((name=="bulletProof1") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].resource;
			owned = true;
		}
		if ((name=="bulletProof2") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].resource;
			owned = true;
		}
		if ((name=="bulletProof3") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].resource;
			owned = true;
		}
		if ((name=="goldenClip") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenClip.id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.goldenClip.resource;
			owned = true;
		}
		if ((name=="goldenBullet") && GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenBullet.id) > 0) {
			compensation = GameSetting.GetInstance ().weaponConfiguration.goldenBullet.resource;
			owned = true;
		}




		// Unowned prizes show their count, plain for the exact names gold and cash and with a *
		// prefix otherwise, so cash1 shows as *1500; a count of 0, as with gear, hides the label.
		if (!owned) {
			if (count > 0) {
				if (name == "gold" || name == "cash") {
					label.text = count.ToString ();
				}
				else
					{
					label.text = "*" + count.ToString ();
				}
			} else {
				label.gameObject.SetActive (false);
			}
			hadWord.gameObject.SetActive(false);
		}else{
			hadWord.gameObject.SetActive(true);
			// Compensation is shown as cash when it has any cash and as gold otherwise, with the
			// matching cash5 or gold5 sprite; the two messages differ only in the currency named.
			if(compensation.cash>0){
				hadWord.text = "你已经拥有这个道具，你将获得现金作为补偿!";
				sprite.spriteName = "cash5";
				label.text = compensation.cash.ToString();
			}else{
				hadWord.text = "你已经拥有这个道具，你将获得金币作为补偿!";
				sprite.spriteName = "gold5";
				label.text = compensation.gold.ToString();
			}
		}

	}

	// Use this for initialization
	void Start ()
	{
	

	}


	// Update is called once per frame
	void Update ()
	{
		// Escape closes the popup, and so pays out, only after the tutorials are over.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(GameSetting.GetInstance().isTutorialsOver)
				OnClose();
		}
	}


}
