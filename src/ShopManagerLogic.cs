/*
 * Runs the shop screen. Start builds the character and consumable catalogs from GameSetting's
 * weapon configuration, keeps the payment list and renders the current tab; the tab buttons switch
 * currentForce and rebuild the grid. Cells call the OnBuy* methods, which open confirmation
 * dialogs, and those dialogs report back through SendMessage to UpdateDataInTable, ShowLuckOfMoney
 * and tryEquipAutomatic; the first and last of these also refresh the top bar. A static instance
 * lets bank cells reach the shop while it exists.
 */
using UnityEngine;
using System.Collections;
using System;

public class ShopManagerLogic : MonoBehaviour {
	public TopBarLogic topBar;
    public UIGrid grid;
	public Transform characterCell;
	public Transform itemCell;
	public Transform bankCell;
	public UIPanel panel;
	 /// <summary>
	 /// Selects which catalog the grid shows; BAMK is the bank tab.
	 /// </summary>
	 public enum Force {
        CHARACTOR,
        ITEMS,
        BAMK
    }
	public Force currentForce = Force.CHARACTOR;
	public Transform shopCharacterBuyConfirm;
	public Transform shopItemBuyConfirm;
	public Transform shopBankBuyConfirm;
	public Transform camera;
	public UISprite characterBtnSprite;
	public UISprite itemsBtnSprite;
	public UISprite bankBtnSprite;
	
	public GameObject luckOfMoneyGameObject;
	public GameObject firstPurchaseBonusObject;
	
	
	public void OnBank(){
        // Rebuilds only on an actual tab change, so pressing the active tab again keeps the
        // current scroll position.
        if (currentForce != Force.BAMK){
            currentForce = Force.BAMK;
            updateTable();
        }
		
	}
	WeaponConfiguration.ShopItem[] itemList;
	/// <summary>
	/// Requests a one-time scroll offset in updateTable; it is cleared only when that offset is
	/// applied.
	/// </summary>
	bool needToJumpCash = false;
	public void OnBuyBank(WeaponConfiguration.Payment payment) {
		// Each OnBuy* method instantiates its dialog prefab under the camera at z -15 so it sits
		// in front of the grid, passes the data, and points updateGameObject at this object so the
		// dialog's SendMessage calls arrive here.
		Transform purchage = Instantiate(shopBankBuyConfirm, new Vector3(0,0,0), Quaternion.identity) as Transform;
        purchage.parent = camera;
        purchage.localScale = new Vector3(1,1,1);
        purchage.localPosition = new Vector3(0,0,-15);
		purchage.gameObject.GetComponent<ShopBankBuyConfirm>().payment = payment;
		purchage.gameObject.GetComponent<ShopBankBuyConfirm>().updateData();
		purchage.gameObject.GetComponent<ShopBankBuyConfirm>().updateGameObject = gameObject;
	}
	public void OnBuyCharacter(WeaponConfiguration.ShopItem item) {
		Debug.Log("OnBuyCharacter");
		Transform purchage = Instantiate(shopCharacterBuyConfirm, new Vector3(0,0,0), Quaternion.identity) as Transform;
        purchage.parent = camera;
        purchage.localScale = new Vector3(1,1,1);
        purchage.localPosition = new Vector3(0,0,-15);
		purchage.gameObject.GetComponent<ShopCharacterBuyConfirm>().item = item;
		purchage.gameObject.GetComponent<ShopCharacterBuyConfirm>().updateData();
		purchage.gameObject.GetComponent<ShopCharacterBuyConfirm>().updateGameObject = gameObject;
	}
	public void OnBuyItems(WeaponConfiguration.ShopItem item) {
		Debug.Log("OnBuyItems");
		Transform purchage = Instantiate(shopItemBuyConfirm, new Vector3(0,0,0), Quaternion.identity) as Transform;
        purchage.parent = camera;
        purchage.localScale = new Vector3(1,1,1);
        purchage.localPosition = new Vector3(0,0,-15);
		purchage.gameObject.GetComponent<ShopItemBuyConfirm>().item = item;
		purchage.gameObject.GetComponent<ShopItemBuyConfirm>().updateGameObject = gameObject;
		purchage.gameObject.GetComponent<ShopItemBuyConfirm>().updateData();		
	}
	public void OnCharacter() {
		if (currentForce != Force.CHARACTOR){
            currentForce = Force.CHARACTOR;
            updateTable();
        }
	}
	public void OnItems() {
		if (currentForce != Force.ITEMS){
            currentForce = Force.ITEMS;
            updateTable();
        }
	}
	WeaponConfiguration.ShopItem[] characterList;
	/// <summary>
	/// Reached from the dialogs through SendMessage with the price that could not be paid; opens
	/// the LuckOfMoneyController prefab in front of the shop with this object as its
	/// pushNotificationObject.
	/// </summary>
	public void ShowLuckOfMoney(Resource cost){
		GameObject luckOfMoneyObject = Instantiate (luckOfMoneyGameObject) as GameObject;
		luckOfMoneyObject.transform.parent = camera;
		luckOfMoneyObject.transform.localPosition = new Vector3(0,0,-15);
		luckOfMoneyObject.transform.localScale = new Vector3(1,1,1);
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().pushNotificationObject = gameObject;
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().resource = cost;
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().updateData();
	}
	void OnLevelWasLoaded(){
		// A passed value starting with "bank" selects the bank tab and exactly "bank_cash" also
		// requests the scroll jump; clearing transmitObject makes the request apply only once.
		object transmitObject = LevelController.GetInstance().transmitObject;
        if (transmitObject != null)
        {
			string text = transmitObject as string;
			if(text.StartsWith("bank")){
				currentForce = Force.BAMK;
			}
			if(text=="bank_cash"){
				needToJumpCash = true;
				Debug.Log("BANK_CASH");
			}
			LevelController.GetInstance().transmitObject = null;
        }
	}
	WeaponConfiguration.Payment[] payments;
	// Use this for initialization
	void Start () {
			System.Collections.ArrayList buyList = new System.Collections.ArrayList();
			// The character tab lists the bulletproofs, then the gloves, then the golden clip and
			// golden bullet, in that order.
			buyList.AddRange(GameSetting.GetInstance().weaponConfiguration.bulletProofs);
			buyList.AddRange(GameSetting.GetInstance().weaponConfiguration.gloves);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.goldenClip);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.goldenBullet);
		// ToArray with the element type gives a typed array, so every entry added must be a
		// ShopItem.
		characterList = buyList.ToArray(typeof(WeaponConfiguration.ShopItem)) as WeaponConfiguration.ShopItem[];
			buyList.Clear();
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.normalGrenade);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.highGrenade);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.burnGrenade);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.healthRecover);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.timeFreeze);
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.headLargen);			
			buyList.Add(GameSetting.GetInstance().weaponConfiguration.zombieAttractTarget);			
		itemList = buyList.ToArray(typeof(WeaponConfiguration.ShopItem)) as WeaponConfiguration.ShopItem[];
		buyList.Clear();
		payments = GameSetting.GetInstance().weaponConfiguration.payments;
		// updateTable runs before _instance is set, so anything it reaches can't use GetInstance
		// yet.
		updateTable();
	
		UnityEngine.Screen.showCursor = true;
		_instance = this;
		BankButtonOBJ.SetActive(false);
	}
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so GetInstance returns null before Start and after
	/// the shop is destroyed.
	/// </summary>
	static ShopManagerLogic _instance;
	public static ShopManagerLogic GetInstance(){
		return _instance;
	}
	
	void OnDestroy(){
		_instance = null;
	}
	
	public GameObject BankButtonOBJ;
	
	public void OnPushToBankLuckOfMoney(){
		OnBank();
	}
	
	public void OnPushToBankLuckOfMoneyCash(){
		// Set before OnBank so the rebuild it triggers can consume the flag.
		needToJumpCash = true;
		OnBank();
	}
	public WeaponConfiguration.Payment curPayment;
	/// <summary>
	/// Credits curPayment's sku rather than anything derived from billingId, so curPayment must
	/// already hold the pack being bought; billingId is only logged.
	/// </summary>
	void OnPaymentSuccess( int billingId, String data ){
		GameSetting.GetInstance().OnPaySuccess(curPayment.sku);
		OnPaySuccess();
		Debug.Log("On billing success : " + billingId);
	}
	
	public void OnPaySuccess(){
		topBar.updateUserInfo();
	}
	
	/// <summary>
	/// Sent by the character dialog after a successful purchase; the top bar is refreshed
	/// afterwards to reflect the change.
	/// </summary>
	public void tryEquipAutomatic(WeaponConfiguration.ShopItem item){
		GameSetting.GetInstance().tryEquipCharacter(item);
		topBar.SendMessage("updateUserInfo");
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Refreshes existing cells in place; every grid child must carry the cell component of the
	/// current tab, or GetComponent yields null.
	/// </summary>
	public void UpdateDataInTable(){
		foreach(Transform cell in grid.transform){
            if (currentForce == Force.CHARACTOR){
              cell.gameObject.GetComponent<ShopCharacterCell>().updateData();
            }else if (currentForce == Force.ITEMS){
              cell.gameObject.GetComponent<ShopItemCell>().updateData();
            }else if (currentForce == Force.BAMK){
				cell.gameObject.GetComponent<ShopBankItemCell>().updateData();
			}
        }
		topBar.SendMessage("updateUserInfo");
	}
	void updateTable() {
        Debug.Log("updateTable:" + currentForce);
        // Removes children back to front with DestroyImmediate so they are gone before
        // grid.Reposition below; Destroy would only remove them at the end of the frame.
        for (int i = grid.transform.GetChildCount() - 1; i >= 0; --i) {
            DestroyImmediate(grid.transform.GetChild(i).gameObject);
        }
		
		if(currentForce==Force.CHARACTOR){
			for(int i=0;i<characterList.Length;i++) {
				WeaponConfiguration.ShopItem item = characterList[i];
				
				Transform cell = Instantiate(characterCell, new Vector3(0,0,0), Quaternion.identity) as Transform;
				// Strips any UIPanel the cell prefab carries before it is parented to the grid.
				UIPanel uipanel = cell.gameObject.GetComponent<UIPanel>();
				if(uipanel!=null){
					Destroy(uipanel);
				}
				cell.parent = grid.transform;
				cell.localScale = new Vector3(1,1,1);
           	 	cell.localPosition = new Vector3(0,0,-2);
				cell.gameObject.GetComponent<ShopCharacterCell>().item = item;
				cell.gameObject.GetComponent<ShopCharacterCell>().shopManagerLogic = this;
				cell.gameObject.GetComponent<ShopCharacterCell>().updateData();
			}
			// The active tab's button gets its "Force" sprite and the other two their plain
			// sprites.
			characterBtnSprite.spriteName = "characterForce";
			itemsBtnSprite.spriteName = "items";
			bankBtnSprite.spriteName = "bank";
			
		}else if(currentForce==Force.ITEMS){
			for(int i=0;i<itemList.Length;i++) {
				WeaponConfiguration.ShopItem item = itemList[i];
				
				Transform cell = Instantiate(itemCell, new Vector3(0,0,0), Quaternion.identity) as Transform;
				UIPanel uipanel = cell.gameObject.GetComponent<UIPanel>();
				if(uipanel!=null){
					Destroy(uipanel);
				}
				cell.parent = grid.transform;
				cell.localScale = new Vector3(1,1,1);
           	 	cell.localPosition = new Vector3(0,0,-2);
				cell.gameObject.GetComponent<ShopItemCell>().item = item;
				cell.gameObject.GetComponent<ShopItemCell>().shopManagerLogic = this;
				cell.gameObject.GetComponent<ShopItemCell>().updateData();
			}
			characterBtnSprite.spriteName = "character";
			itemsBtnSprite.spriteName = "itemsForce";
			bankBtnSprite.spriteName = "bank";
		}else if(currentForce==Force.BAMK){
			// The bank tab falls back to the character tab and rebuilds; the nested call does its
			// own reposition and scroll reset, which this call then repeats.
			currentForce = Force.CHARACTOR;
			updateTable();
		}
        grid.Reposition();

        // Stops any running SpringPanel so it can't pull the panel away from the reset position.
        if ((panel.gameObject.GetComponent<SpringPanel>()) != null) {
            panel.gameObject.GetComponent<SpringPanel>().enabled = false;
        }
		// Resets the scroll to the top: clip y of -30 with the panel at y 0.
		Vector4 clipRange = panel.clipRange;
        clipRange.y = -30;
		Vector3 pos = panel.transform.localPosition;
        pos.y = 0;
		
		// The jump moves the panel up and the clip down by the same amount, keeping their sum at
		// -30: with cellHeight 100, clip y becomes -525 and panel y 495, about five rows down.
		if(needToJumpCash==true && currentForce == Force.BAMK){
            clipRange.y = -30 - 5 * grid.cellHeight + 5;
            pos.y += 5 * grid.cellHeight - 5;
            needToJumpCash = false;
        }
		panel.clipRange = clipRange;
  		panel.transform.localPosition = pos;
    }
}
