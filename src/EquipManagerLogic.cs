/*
 * Runs the equip screen. Start makes one grid cell per shop item, named by index and sending to
 * this object. The cell and slot handlers then change GameSetting's player configuration, save it
 * and refresh. updateItemSprites redraws the weapon, glove, bullet-proof and item slot sprites,
 * moves the frame to currentSlot and updates the top bar. Buy, unlock and not-enough-money popups
 * are all made by ShowPopup under popupParent.
 */
using UnityEngine;

public class EquipManagerLogic : MonoBehaviour
{
	public TopBarLogic topBar;
	public Transform popupParent;
	public GameObject buyConfirm;
	public GameObject unlockItemConfirm;
	public GameObject luckOfMoneyGameObject;
	public UISprite leftWeaponSprite;
	public UISprite rightWeaponSprite;
	public UISprite gloveSprite;
	public UISprite bulletProofSprite;
	public UISprite[] itemSlotSprites;
	public Transform slotFrame;
	public UIGrid itemGrid;
	public GameObject itemCell;
	public int currentSlot;

	/// <summary>
	/// The seven shop items in a fixed order. A cell's name is its index into this array.
	/// </summary>
	WeaponConfiguration.ShopItem[] items;

	void Start ()
	{
		WeaponConfiguration c = GameSetting.GetInstance ().weaponConfiguration;
		items = new WeaponConfiguration.ShopItem[] {
			c.normalGrenade, c.highGrenade, c.burnGrenade, c.healthRecover,
			c.timeFreeze, c.headLargen, c.zombieAttractTarget
		};
		for (int i = 0; i < items.Length; i++) {
			GameObject cell = Instantiate (itemCell) as GameObject;
			// OnChooseItem and UpdateDataInTable parse this name back into an index.
			cell.name = i.ToString ();
			cell.transform.parent = itemGrid.transform;
			cell.transform.localScale = new Vector3 (1, 1, 1);
			cell.transform.localPosition = new Vector3 (0, 0, -2);
			// The cell's button message now goes to this manager.
			cell.GetComponent<UIButtonMessage> ().target = gameObject;
			cell.transform.Find ("icon").GetComponent<UISprite> ().spriteName = items [i].altasName;
		}
		// The cells are laid out first, then their counts and the slot sprites are filled.
		itemGrid.Reposition ();
		UpdateDataInTable ();
	}

	public void OnLeftWeapon ()
	{
		ShowBuyConfirm (GameSetting.GetInstance ().mainWeapon);
	}

	public void OnRightWeapon ()
	{
		UserWeapon w = GameSetting.GetInstance ().secondWeapon;
		if (w != null) {
			ShowBuyConfirm (w);
		}
	}

	/// <summary>
	/// Weapons at top level get no buy popup.
	/// </summary>
	void ShowBuyConfirm (UserWeapon w)
	{
		if (!w.isTopLevel) {
			BuyConfirmLogic confirm = ShowPopup (buyConfirm).GetComponent<BuyConfirmLogic> ();
			confirm.equipManagerLogic = this;
			confirm.setWeaponInfo (w);
		}
	}

	public void OnItemSlot (GameObject slotObject)
	{
		// The slot object's name must be an integer index into itemSlots.
		int index = int.Parse (slotObject.name);
		PlayerConfiguration.EquipSlot slot = GameSetting.GetInstance ().playerConfiguration.itemSlots [index];
		// An unlockState below 1 means locked. A locked slot opens the unlock popup, which gets
		// this object to update; an unlocked one becomes currentSlot.
		if (slot.unlockState < 1) {
			UnlockItemConfirm unlock = ShowPopup (unlockItemConfirm).GetComponent<UnlockItemConfirm> ();
			unlock.index = index;
			unlock.slot = slot;
			unlock.updateObject = gameObject;
			unlock.updateData ();
		} else {
			updateUnlockItemSlotForce (index);
		}
	}

	public void OnChooseItem (GameObject cell)
	{
		// The chosen item moves into currentSlot, and any slot that held it gets the current
		// slot's old item. With slots A, B, C, current 0 and C chosen, slot 2 gets A and slot 0
		// gets C, giving C, B, A.
		string id = items [int.Parse (cell.name)].id;
		PlayerConfiguration.EquipSlot[] slots = GameSetting.GetInstance ().playerConfiguration.itemSlots;
		foreach (PlayerConfiguration.EquipSlot slot in slots) {
			if (slot.itemId == id) {
				slot.itemId = slots [currentSlot].itemId;
			}
		}
		slots [currentSlot].itemId = id;
		GameSetting.GetInstance ().save ();
		updateItemSprites ();
	}

	void updateUnlockItemSlotForce (int index)
	{
		currentSlot = index;
		updateItemSprites ();
	}

	void updateItemSprites ()
	{
		PlayerConfiguration p = GameSetting.GetInstance ().playerConfiguration;
		UserWeapon main = GameSetting.GetInstance ().mainWeapon;
		UserWeapon second = GameSetting.GetInstance ().secondWeapon;
		leftWeaponSprite.spriteName = main == null ? "empty" : main.name;
		// A locked right weapon slot shows "lockWeapon" whatever the second weapon is.
		if (p.rightWeapon.unlockState < 1) {
			rightWeaponSprite.spriteName = "lockWeapon";
		} else {
			rightWeaponSprite.spriteName = second == null ? "empty" : second.name;
		}
		gloveSprite.spriteName = SlotSpriteName (p.glove);
		bulletProofSprite.spriteName = SlotSpriteName (p.bulletProof);
		for (int i = 0; i < itemSlotSprites.Length; i++) {
			itemSlotSprites [i].spriteName = SlotSpriteName (p.itemSlots [i]);
		}
		// The frame is moved onto the chosen slot's sprite, so currentSlot must be below
		// itemSlotSprites.Length.
		slotFrame.position = itemSlotSprites [currentSlot].transform.position;
		topBar.updateUserInfo ();
	}

	string SlotSpriteName (PlayerConfiguration.EquipSlot slot)
	{
		// A locked slot shows "lockWeapon", an unknown item id shows "empty", and otherwise the
		// item's altasName is used.
		if (slot.unlockState < 1) {
			return "lockWeapon";
		}
		WeaponConfiguration.ShopItem item = GameSetting.GetInstance ().GetItemWithId (slot.itemId);
		return item == null ? "empty" : item.altasName;
	}

	public void UpdateDataInTable ()
	{
		foreach (Transform cell in itemGrid.transform) {
			// Each cell needs a "num" child; a pack count of 3 shows "*3".
			cell.Find ("num").GetComponent<UILabel> ().text = "*" + GameSetting.GetInstance ().getPackItemNum (items [int.Parse (cell.name)].id);
		}
		updateItemSprites ();
	}

	public void ShowLuckOfMoney (Resource cost)
	{
		LuckOfMoneyController luck = ShowPopup (luckOfMoneyGameObject).GetComponent<LuckOfMoneyController> ();
		luck.pushNotificationObject = gameObject;
		luck.resource = cost;
		luck.updateData ();
	}

	public void OnPushToBankLuckOfMoney ()
	{
		// transmitObject is set before loading "shop". It is "bank" here and "bank_cash" below.
		LevelController.GetInstance ().transmitObject = "bank";
		LevelController.GetInstance ().loadLevel ("shop");
	}

	public void OnPushToBankLuckOfMoneyCash ()
	{
		LevelController.GetInstance ().transmitObject = "bank_cash";
		LevelController.GetInstance ().loadLevel ("shop");
	}

	GameObject ShowPopup (GameObject prefab)
	{
		// Popups go under popupParent at z = -15 with scale 1.
		GameObject g = Instantiate (prefab) as GameObject;
		g.transform.parent = popupParent;
		g.transform.localPosition = new Vector3 (0, 0, -15);
		g.transform.localScale = new Vector3 (1, 1, 1);
		return g;
	}
}
