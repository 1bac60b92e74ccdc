/*
 * Drives the weapon shop screen. Start builds one UserWeapon and one grid cell per configured
 * weapon, names each cell by its index, and selects either the weapon handed over through
 * LevelController.transmitObject or the first one. Cell clicks map the cell name back to that
 * index. Buy, equip, unlock and lack-of-money actions open popups under popupParent and pass them
 * this object. updateWeaponData redraws every label, bar and cell from the selected weapon, and
 * runs after selection and ammo purchase.
 */
using UnityEngine;

public class WeaponManagerLogic : MonoBehaviour
{
	public TopBarLogic topBar;
	public UIGrid grid;
	public GameObject weaponCell;
	public Transform popupParent;
	public GameObject weaponBuyConfirm;
	public GameObject chooseEquipIndex;
	public GameObject unlockItemConfirm;
	public GameObject luckOfMoneyGameObject;
	public GameObject flyingAmmo;
	public WeaponUI3DController weapon3D;
	public UILabel nameLabel;
	public WeaponDamageAnimation damage;
	public UILabel nextDamageLabel;
	public UIWeaponStarController star;
	public WeaponUIProcessV2 accBar;
	public WeaponUIProcessV2 fireBar;
	public WeaponUIProcessV2 reloadBar;
	public WeaponUIProcessV2 clipBar;
	public GameObject buyBtn;
	public UISprite priceSprite;
	public UILabel priceLabel;
	public GameObject equipBtn;
	public GameObject ammoBtn;
	public UILabel ammoLabel;
	public UILabel ammoPriceLabel;
	/// <summary>
	/// While true, OnSelectWeapon and OnBuy do nothing; equipping and buying ammo are not blocked.
	/// </summary>
	public bool isInUpgrading;

	/// <summary>
	/// Same order as weaponConfiguration.weapons; a cell's name is its index here.
	/// </summary>
	UserWeapon[] weapons;
	UserWeapon weapon;

	void Start ()
	{
		WeaponConfiguration.Weapon[] weaponConfigs = GameSetting.GetInstance ().weaponConfiguration.weapons;
		UserWeapon transmitWeapon = LevelController.GetInstance ().transmitObject as UserWeapon;
		if (transmitWeapon != null) {
			// The handed-over weapon is taken once and cleared so a later visit does not reselect
			// it. Any object that is not a UserWeapon gives null and is left in place.
			LevelController.GetInstance ().transmitObject = null;
		}
		weapons = new UserWeapon[weaponConfigs.Length];
		int index = 0;
		for (int i = 0; i < weaponConfigs.Length; i++) {
			weapons [i] = new UserWeapon (weaponConfigs [i], GameSetting.GetInstance ());
			// Matched by id; if nothing matches, the first weapon is selected.
			if (transmitWeapon != null && transmitWeapon.id == weaponConfigs [i].id) {
				index = i;
			}
			GameObject cell = Instantiate (weaponCell) as GameObject;
			// The index is stored as the cell's name and parsed back with int.Parse in
			// OnSelectWeapon and updateWeaponData, so cells must keep these names.
			cell.name = i.ToString ();
			cell.transform.parent = grid.transform;
			cell.transform.localScale = new Vector3 (1, 1, 1);
			cell.transform.localPosition = new Vector3 (0, 0, -2);
			// Button messages from every cell are sent to this object.
			cell.GetComponent<UIButtonMessage> ().target = gameObject;
		}
		// Lays the cells out once all of them are parented to the grid.
		grid.Reposition ();
		selectWeapon (index);
	}

	void selectWeapon (int index)
	{
		weapon = weapons [index];
		weapon3D.weapon = weapon;
		// False sets the stars and damage directly, without the upgrade animation.
		updateWeaponData (false);
	}

	public void OnSelectWeapon (GameObject cell)
	{
		if (!isInUpgrading) {
			selectWeapon (int.Parse (cell.name));
		}
	}

	public void OnBuy ()
	{
		if (isInUpgrading) {
			return;
		}
		// nextLevelResource is the price of the next step, whether that is buying or upgrading. If
		// the player has less than that price, the lack-of-money popup opens with that cost
		// instead of the confirmation.
		if (Resource.IsLess (GameSetting.GetInstance ().playerConfiguration.resource, weapon.nextLevelResource)) {
			ShowLuckOfMoney (weapon.nextLevelResource);
			return;
		}
		// The confirmation is given this object and the weapon before its updateData runs.
		WeaponBuyConfirmLogic confirm = ShowPopup (weaponBuyConfirm).GetComponent<WeaponBuyConfirmLogic> ();
		confirm.weaponManagerLogic = this;
		confirm.weapon = weapon;
		confirm.updateData ();
	}

	public void OnEquip ()
	{
		ChooseEquipIndexController choose = ShowPopup (chooseEquipIndex).GetComponent<ChooseEquipIndexController> ();
		choose.weaponManagerLogic = this;
		choose.weapon = weapon;
		choose.updateData ();
	}

	public void OnBuyAmmo ()
	{
		Resource r = weapon.buyAmmoResource ();
		if (Resource.IsLess (GameSetting.GetInstance ().playerConfiguration.resource, r)) {
			ShowLuckOfMoney (r);
			return;
		}
		// Cost is checked, subtracted and the ammo added before a single save stores both.
		GameSetting.GetInstance ().playerConfiguration.resource -= r;
		weapon.addAmmo ();
		GameSetting.GetInstance ().save ();
		GameObject fly = Instantiate (flyingAmmo) as GameObject;
		fly.transform.parent = ammoLabel.transform.parent;
		fly.transform.localScale = new Vector3 (1, 1, 1);
		fly.transform.localPosition = ammoLabel.transform.localPosition;
		fly.GetComponent<WeaponFlyingAmmoController> ().startAnim (weapon.buyAmmoCount, 1f);
		updateWeaponData (false);
	}

	public void ShowUnlockRightWeaponSlot ()
	{
		UnlockItemConfirm unlock = ShowPopup (unlockItemConfirm).GetComponent<UnlockItemConfirm> ();
		// Unlocks the right weapon slot, with index 1; the popup is given this object as its
		// update target.
		unlock.index = 1;
		unlock.slot = GameSetting.GetInstance ().playerConfiguration.rightWeapon;
		unlock.updateObject = gameObject;
		unlock.updateData ();
	}

	/// <summary>
	/// Whatever index is given, reopens the equip choice through OnEquip.
	/// </summary>
	void updateUnlockItemSlotForce (int index)
	{
		OnEquip ();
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
		// Hands "bank" to the shop level through transmitObject; the next method differs only in
		// sending "bank_cash".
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
		GameObject popup = Instantiate (prefab) as GameObject;
		popup.transform.parent = popupParent;
		// Popups sit at z -15, nearer than the cells at -2, at unit scale under popupParent.
		popup.transform.localPosition = new Vector3 (0, 0, -15);
		popup.transform.localScale = new Vector3 (1, 1, 1);
		return popup;
	}

	public void updateWeaponData (bool isUpgrade)
	{
		nameLabel.text = weapon.showName;
		// An upgrade animates the stars, the damage count and the 3D model. Otherwise the values
		// are set directly, and a weapon not yet owned shows 0 stars.
		if (isUpgrade) {
			star.upgrade (weapon.maxLevel, weapon.level);
			damage.aimTo (weapon.Rdamage, 1f);
			weapon3D.ShowUpgrade ();
		} else {
			star.setStar (weapon.maxLevel, weapon.hasWeapon () ? weapon.level : 0);
			damage.setTargetNum (weapon.Rdamage);
		}
		nextDamageLabel.text = weapon.NextLevelRdamage.ToString ();
		// The next-level damage is hidden for a weapon not owned or already at top level.
		nextDamageLabel.gameObject.SetActive (weapon.hasWeapon () && !weapon.isTopLevel);
		// Each bar gets the current value and the next-level value, both divided by the weapon's
		// maximum for that stat.
		accBar.initRate ((float)(weapon.Racc / weapon.maxRacc), (float)(weapon.NextLevelRacc / weapon.maxRacc));
		fireBar.initRate ((float)(weapon.RfireRate / weapon.maxRfireRate), (float)(weapon.NextLevelRfireRate / weapon.maxRfireRate));
		reloadBar.initRate ((float)(weapon.RreloadRate / weapon.maxRreloadRate), (float)(weapon.NextLevelRreloadRate / weapon.maxRreloadRate));
		clipBar.initRate ((float)(weapon.Rammo / weapon.maxRammo), (float)(weapon.NextLevelRammo / weapon.maxRammo));
		buyBtn.SetActive (!weapon.isTopLevel);
		// The price shows cash when the cost has any cash; otherwise it shows gold. For example,
		// cash 0 and gold 500 shows the gold sprite and "500".
		if (weapon.nextLevelResource.cash > 0) {
			priceSprite.spriteName = "cash";
			priceLabel.text = weapon.nextLevelResource.cash.ToString ();
		} else {
			priceSprite.spriteName = "gold";
			priceLabel.text = weapon.nextLevelResource.gold.ToString ();
		}
		equipBtn.SetActive (weapon.hasWeapon ());
		ammoBtn.SetActive (weapon.hasWeapon () && !weapon.isMelee);
		ammoLabel.text = weapon.restAmmo.ToString ();
		// Only the cash part of the ammo price is shown.
		ammoPriceLabel.text = weapon.buyAmmoResource ().cash.ToString ();
		// Every cell is redrawn from the weapon its name points to. Level is shown one-based, so
		// level 0 reads "Lv.1", and unowned weapons show no level.
		foreach (Transform cell in grid.transform) {
			UserWeapon cellWeapon = weapons [int.Parse (cell.name)];
			cell.Find ("icon").GetComponent<UISprite> ().spriteName = cellWeapon.name;
			cell.Find ("lock").gameObject.SetActive (cellWeapon.isLocked);
			cell.Find ("level").GetComponent<UILabel> ().text = cellWeapon.hasWeapon () ? "Lv." + (cellWeapon.level + 1) : "";
		}
		// The top bar is refreshed so the resources reflect any purchase.
		topBar.updateUserInfo ();
	}
}
