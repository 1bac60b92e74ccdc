/*
 * Grid cell for one character item. OnBuy hands the item to shopManagerLogic, which opens the
 * confirmation dialog. updateData shows the price and buy button while the player has no pack
 * entry for the item's id, and the acquired mark once one exists.
 */
using UnityEngine;

public class ShopCharacterCell : MonoBehaviour {
	public WeaponConfiguration.ShopItem item;
	public UISprite characterSpritel;
	public UILabel descriptionLabel;
	public UILabel nameLabel;
	public GameObject btn;
	public UISprite priceSprite;
	public UILabel priceLabel;
	public ShopManagerLogic shopManagerLogic;
	public UISprite acquiredSprite;
	// Use this for initialization
	void Start () {
	
	}
	public void OnBuy() {
		
		shopManagerLogic.OnBuyCharacter(item);
	}
	void OnPress(bool pressed){
		Debug.Log("OnPress ");
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void updateData() {
		// A null pack lookup means not owned; once owned the buy button is hidden, so the
		// character can't be bought again from this cell.
		if(GameSetting.GetInstance().GetPackItem(item.id)==null){
			if(item.resource.cash>0){
				priceSprite.spriteName = "cash";
				priceLabel.text = item.resource.cash.ToString();
			}else{
				priceSprite.spriteName = "gold";
				priceLabel.text = item.resource.gold.ToString();
			}
			
			priceSprite.MakePixelPerfect();
			btn.SetActive(true);
			acquiredSprite.gameObject.SetActive(false);
		}else{
			btn.SetActive(false);
			acquiredSprite.gameObject.SetActive(true);
		}
		characterSpritel.spriteName = item.altasName;
		characterSpritel.MakePixelPerfect();
		descriptionLabel.text = GameSetting.GetInstance().wordManager.GetWord(item.description);
		nameLabel.text = item.name;		
  }
}
