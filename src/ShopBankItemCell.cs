/*
 * Grid cell for one bank pack in the shop. updateData draws the pack's icon and name, its price in
 * hundredths with a "MYR" suffix, and its gold and cash amounts with thousands separators. Under
 * the cut-off promotion it instead shows the original gold struck through next to the boosted
 * gold. OnBuy records the purchase of the pack's sku in GameSetting and then refreshes the top bar
 * through the ShopManagerLogic singleton, which must exist at that moment.
 */
using UnityEngine;

public class ShopBankItemCell : MonoBehaviour {
	public ShopManagerLogic shopManagerLogic;
	public UISprite sprite;
	public UILabel label;
	public UILabel label_cash;
	public GameObject ObjCash;
	
	public WeaponConfiguration.Payment payment;
	public UILabel buyMoneyLabel;
	public UILabel nameLabel;
	
	public UILabel cutOffOriginalLabel;
	public UILabel cutOffNowLabel;
	public UISprite cutOffLine;
	public UISprite hotSprite;
	public UILabel buffUpLabel;
	public GameObject buffUpObject;
	
	/// <summary>
	/// Inserts a comma before every third digit counted from the right, never at the front:
	/// "1234567" becomes "1,234,567", "123" stays "123", and an empty string stays empty.
	/// </summary>
	static string addComma(string content){
		string s = string.Empty;
		for(int i=content.Length-1;i>=0;i--){
			s = content[i]+s;
			if((content.Length-i)%3==0 && i!=0){
				s = ","+s;
			}
		}
		return s;
	}
	
	public void OnBuy(){
		GameSetting.GetInstance().OnPaySuccess(payment.sku);
		ShopManagerLogic.GetInstance().OnPaySuccess();
	}
	
	/// <summary>
	/// Maps each of ten fixed sku strings to its own integer; any other sku, including one
	/// differing only in case, returns 0.
	/// </summary>
	int GetBillingId(string _sku) {
		int result = 0;
		if (_sku.Equals("sc_pay_g_1") == true){
			result = 17;
		}else if (_sku.Equals("sc_pay_g_2") == true){
			result = 16;
		}else if(_sku.Equals("sc_pay_g_3") == true){
			result = 15;
		}else if(_sku.Equals("sc_pay_g_4") == true){
			result = 14;
		}else if(_sku.Equals("sc_pay_g_5") == true){
			result = 13;
		}else if(_sku.Equals("sc_pay_c_1") == true){
			result = 12;
		}else if(_sku.Equals("sc_pay_c_2") == true){
			result = 11;
		}else if(_sku.Equals("sc_pay_c_3") == true){
			result = 10;
		}else if(_sku.Equals("sc_pay_c_4") == true){
			result = 9;
		}else if(_sku.Equals("sc_pay_c_5") == true){
			result = 8;
		}
		
		return result;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void updateData() {
		int gold = 0;
		int cash = 0;
		
		string cashString = string.Empty;
		// The cash row is hidden when the pack carries no cash.
		if(payment.resource.cash<=0){
			ObjCash.SetActive(false);
		}
		gold = payment.resource.gold;
		cash = payment.resource.cash;
		
		
		
		
		if(GameSetting.GetInstance().isCutOff){			
			string cutOffOriginalString = addComma(gold.ToString());
			// Boosted gold is truncated toward zero: 1000 gold at rate 0.2 shows "*1,000" struck
			// through and "*1,200".
			gold = (int)(gold*(1.0f+payment.cutOffRate));
			string cutOffNowString = addComma(gold.ToString());
			
			label.gameObject.SetActive(false);
			cutOffLine.gameObject.SetActive(true);
			cutOffNowLabel.gameObject.SetActive(true);
			cutOffOriginalLabel.gameObject.SetActive(true);
			cutOffNowLabel.text = "*"+cutOffNowString;
			cutOffOriginalLabel.text = "*"+cutOffOriginalString;
			// The strike line spans the original label's rendered width plus 15, at a height of 4.
			cutOffLine.transform.localScale = new Vector3(cutOffOriginalLabel.relativeSize.x*cutOffOriginalLabel.transform.localScale.x+15,4,1);
			buffUpObject.SetActive(false);
			if(payment.isHot){
				hotSprite.gameObject.SetActive(true);
			}else{
				hotSprite.gameObject.SetActive(false);
			}
		}else{
			string label_cash_text = addComma(cash.ToString());
			string goldString = addComma(gold.ToString());
			label.gameObject.SetActive(true);
			cutOffLine.gameObject.SetActive(false);
			cutOffNowLabel.gameObject.SetActive(false);
			cutOffOriginalLabel.gameObject.SetActive(false);
			label.text = "*"+goldString;
			label_cash.text = "*"+label_cash_text;
			buffUpObject.SetActive(false);
			hotSprite.gameObject.SetActive(false);
		}		
		
		sprite.spriteName = payment.altasName;
		
		sprite.MakePixelPerfect();
		int cent = payment.dollar%100;
		if(cent>0){
			// Same hundredths split as in the bank dialog: 4990 shows "49.90MYR", 500 shows
			// "5MYR".
			buyMoneyLabel.text = (payment.dollar/100).ToString()+"."+cent.ToString("00")+"MYR";;
		}else{
			buyMoneyLabel.text = (payment.dollar/100).ToString()+"MYR";;
		}
		nameLabel.text = payment.name;
	}
}
