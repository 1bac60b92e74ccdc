/*
 * Confirmation dialog for consumable items, which are bought in batches of defaultBuyNum.
 * OnConfirm calls GameSetting.buyItems for the batch, sends ShowLuckOfMoney with the batch price
 * if that fails, refreshes updateGameObject's table and destroys itself.
 */
using UnityEngine;

public class ShopItemBuyConfirm : MonoBehaviour {
	/// <summary>
	/// ShopItemCell keeps its own copy of this count; the two must stay equal or the cell and the
	/// dialog show different prices.
	/// </summary>
	public const int defaultBuyNum = 5;
	public WeaponConfiguration.ShopItem item;
	public UILabel descriptionLabel;
	public UISprite priceSprite;
	public UILabel priceLabel;
	public GameObject updateGameObject;
	public UILabel nameLabel;
	public UISprite itemSprite;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)&&GameSetting.GetInstance().isTutorialsOver){
			OnClose();
		}
	}
	public void OnClose(){
		Destroy(gameObject);
	}
	 public void OnConfirm() {
		if(!GameSetting.GetInstance().buyItems(item,defaultBuyNum)){
			updateGameObject.SendMessage("ShowLuckOfMoney",item.resource*defaultBuyNum);			
		}
		if(updateGameObject!=null){
      		updateGameObject.SendMessage("UpdateDataInTable");
		}
     		Destroy(gameObject);
    }
	public void updateData() {
		descriptionLabel.text = GameSetting.GetInstance().wordManager.GetWord(item.description);
		// Cash is shown when the item costs any cash, otherwise gold, always as the price of the
		// whole batch.
		if(item.resource.cash>0){
			priceSprite.spriteName = "cash";
			Resource totalPrice = item.resource * defaultBuyNum;
			priceLabel.text = totalPrice.cash.ToString();
			
		}else{
			priceSprite.spriteName = "gold";
			Resource totalPrice = item.resource * defaultBuyNum;
			priceLabel.text = totalPrice.gold.ToString();
			
		}
		
		priceSprite.MakePixelPerfect();
		nameLabel.text = item.name;
		itemSprite.spriteName = item.altasName;
		itemSprite.MakePixelPerfect();
  }
}
