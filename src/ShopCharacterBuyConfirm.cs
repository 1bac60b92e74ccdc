/*
 * Confirmation dialog for a character item. OnConfirm tries GameSetting.buyCharacter; on failure
 * it sends ShowLuckOfMoney with the item's price to updateGameObject, on success tryEquipAutomatic
 * with the item. In both cases it then asks updateGameObject to refresh its table and destroys the
 * dialog.
 */
using UnityEngine;

public class ShopCharacterBuyConfirm : MonoBehaviour {
	public WeaponConfiguration.ShopItem item;
	public UILabel descriptionLabel;
	public UISprite priceSprite;
	public UILabel priceLabel;
	public UILabel nameLabel;
	public UISprite itemSprite;
	public GameObject updateGameObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape closes the dialog only once the tutorials are over.
		if(Input.GetKeyUp(KeyCode.Escape)&&GameSetting.GetInstance().isTutorialsOver){
			OnClose();
		}
	}
	public void OnClose(){
		Destroy(gameObject);
	}
	 public void OnConfirm() {
		if(!GameSetting.GetInstance().buyCharacter (item)){
			updateGameObject.SendMessage("ShowLuckOfMoney",item.resource);			
		}else{
			updateGameObject.SendMessage("tryEquipAutomatic",item);
		}
		 updateGameObject.SendMessage("UpdateDataInTable");
		 Destroy(gameObject);
    }
	public void updateData() {
		descriptionLabel.text = GameSetting.GetInstance().wordManager.GetWord(item.description);
		nameLabel.text = item.name;
		itemSprite.spriteName = item.altasName;
		itemSprite.MakePixelPerfect();
		// The price shows cash when the item costs any cash, otherwise gold, for a single unit.
		if(item.resource.cash>0){
			priceSprite.spriteName= "cash";
			priceLabel.text = item.resource.cash.ToString();
			
		}else{
			priceSprite.spriteName= "gold";
			priceLabel.text = item.resource.gold.ToString();
			
		}
		
		priceSprite.MakePixelPerfect();
  }
}
