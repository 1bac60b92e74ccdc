/*
 * Confirmation dialog for a bank pack. updateData fills the pack sprite, its money price and the
 * resource amount. OnConfirm credits the resource through GameSetting, asks updateGameObject to
 * refresh its table and destroys the dialog. When the cut-off promotion is on, both the shown
 * amount and the credited resource are scaled by 1 plus payment.cutOffRate.
 */
using UnityEngine;

public class ShopBankBuyConfirm : MonoBehaviour {
	public WeaponConfiguration.Payment payment;
	public UISprite itemSprite;
	public UILabel descriptionLabel;
	public UISprite priceSprite;
	public UILabel priceLabel;
	public GameObject updateGameObject;
	public UILabel buyMoneyLabel;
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
    if (GameSetting.GetInstance().isCutOff){
		Resource r =payment.resource*(1+payment.cutOffRate);
		GameSetting.GetInstance ().purchaseResource (r);		
	}else{
		GameSetting.GetInstance().purchaseResource (payment.resource);
	}
	  updateGameObject.SendMessage("UpdateDataInTable");
      Destroy(gameObject);
    }
	public void updateData() {
		itemSprite.spriteName = payment.altasName;
		itemSprite.MakePixelPerfect();
		// payment.dollar is in hundredths: 1999 gives "19.99", 1905 gives "19.05" through the
		// two-digit format, and 2000 gives just "20".
		int cent = payment.dollar%100;
		if(cent>0){
			buyMoneyLabel.text = (payment.dollar/100).ToString()+"."+cent.ToString("00");
		}else{
			buyMoneyLabel.text = (payment.dollar/100).ToString();
		}
		
		
		double currentCutOff = 1.0f;
		if (GameSetting.GetInstance().isCutOff){
			currentCutOff+= payment.cutOffRate;
		}
		// Shows cash when the pack has any, otherwise gold; the scaled amount is truncated, so 100
		// cash at rate 0.5 shows 150.
		if (payment.resource.cash>0){
			priceSprite.spriteName = "cash";
			priceLabel.text = ((int)(payment.resource.cash*currentCutOff)).ToString();
		}else{
			priceSprite.spriteName = "gold";
			priceLabel.text = ((int)(payment.resource.gold*currentCutOff)).ToString();
		}		
		priceSprite.MakePixelPerfect();
  }
}
