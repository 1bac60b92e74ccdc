/*
 * Grid cell for one consumable item. updateData shows its icon, localized description, name, the
 * number currently in the pack and the price of a defaultBuyNum batch, and OnBuy passes the item
 * to shopManagerLogic to open the confirmation dialog.
 */
using UnityEngine;

public class ShopItemCell : MonoBehaviour {
	/// <summary>
	/// Must equal ShopItemBuyConfirm.defaultBuyNum so the price shown here matches what the dialog
	/// charges.
	/// </summary>
	const int defaultBuyNum = 5;
	public WeaponConfiguration.ShopItem item;	
	public UISprite itemSprite;	
	public UILabel descritionLabel;	
	public UILabel nameLabel;	
	public UILabel numLabel;	
	public UISprite priceSprite;	
	public UILabel priceLabel;
	public GameObject buyBtn;
	public GameObject equipBtn;
	public ShopManagerLogic shopManagerLogic;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnBuy() {
		Debug.Log("OnBuy");
		shopManagerLogic.OnBuyItems(item);
	}
	public void updateData() {
		itemSprite.spriteName = item.altasName;
		itemSprite.MakePixelPerfect();
		descritionLabel.text = GameSetting.GetInstance().wordManager.GetWord(item.description);
		nameLabel.text = item.name;
		numLabel.text = GameSetting.GetInstance().getPackItemNum(item.id).ToString();
		if(item.resource.cash>0){
			priceSprite.spriteName= "cash";
			Resource totalPrice = item.resource * defaultBuyNum;
			priceLabel.text =totalPrice.cash.ToString();			
		}else{
			priceSprite.spriteName= "gold";
			Resource totalPrice = item.resource * defaultBuyNum;
			priceLabel.text = totalPrice.gold.ToString();			
		}
	}
}
