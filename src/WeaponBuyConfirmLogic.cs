/*
 * Runs a confirmation dialog for buying, unlocking or upgrading a UserWeapon. updateData must run
 * after weapon is assigned: it fills the question text, price, name, stars and five stat bars from
 * the weapon's next-level values, and it sets isBuyOrUnlock. OnConfirm then calls weapon.buy. If
 * that succeeds, it plays a sound and, depending on isBuyOrUnlock, asks WeaponManagerLogic to
 * equip the weapon or refresh its data. OnConfirm, OnClose and Escape all end by destroying the
 * dialog object.
 */
using UnityEngine;

public class WeaponBuyConfirmLogic : MonoBehaviour
{
	public WeaponManagerLogic weaponManagerLogic;
	public UserWeapon weapon;
	
	public UILabel description;
	public UILabel priceLabel;
	public UISprite priceSprite;
	public UISprite weaponSprite;
	public UILabel weaponName;
	public UISprite damageProgress;
	public UISprite accProgress;
	public UISprite fireProgress;
	public UISprite reloadProgress;
	public UISprite clipProgress;
	public UISprite damageProgressBg;
	public UISprite accProgressBg;
	public UISprite fireProgressBg;
	public UISprite reloadProgressBg;
	public UISprite clipProgressBg;
	public UIWeaponStarController star;
	/// <summary>
	/// Set by updateData to true when the weapon is not owned, whether locked or not, and to false
	/// when it is owned. OnConfirm reads it to choose between equipping and refreshing.
	/// </summary>
	public bool isBuyOrUnlock;
	
	/// <summary>
	/// CELL_WIDTH is the step used by AdjustScaleByCellWidth, and CELL_HEIGHT is the fixed height
	/// given to every stat-bar background.
	/// </summary>
	const int CELL_WIDTH = 8;
	const int CELL_HEIGHT = 16;
	/// <summary>
	/// The scale width that a max ratio of 1 maps to before the 11-unit padding is added.
	/// </summary>
	public float maxProcessBgWidth = 137;
	public AudioClip successClip;
	public UILabel damageLabel;
	
	public void OnClose ()
	{
		Destroy (gameObject);
	}
	
	public void OnConfirm ()
	{
		if (weapon != null) {
			// Both follow-up actions depend on buy reporting success, and the dialog closes even
			// when it fails.
			if (weapon.buy ()) {
				NGUITools.PlaySound (successClip);
				if (isBuyOrUnlock) {
					weaponManagerLogic.OnEquip ();
				} else {
					weaponManagerLogic.updateWeaponData (true);
				}
			}
		}
		Destroy (gameObject);
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape is ignored until the tutorials are over, so the dialog cannot be dismissed that
		// way during them.
		if (Input.GetKeyUp (KeyCode.Escape) && GameSetting.GetInstance ().isTutorialsOver) {
			OnClose ();
		}
	}
	
	/// <summary>
	/// Rounds x down to a multiple of CELL_WIDTH and adds 4, keeping y and z. For example, 150
	/// becomes 18*8+4 = 148.
	/// </summary>
	Vector3 AdjustScaleByCellWidth (Vector3 _scale)
	{
		Vector3 scale = Vector3.zero;
		int width = 0;
		width = ((int)(_scale.x / CELL_WIDTH)) * CELL_WIDTH + 4;
		scale = new Vector3 (width, _scale.y, _scale.z);
		return scale;
	}
	
	public void updateData ()
	{
		if (weapon == null) {
			return;
		}
		string wordString = GameSetting.GetInstance ().wordManager.GetWord ("uiWeaponManagerLogic4");
		// An unowned weapon shows no filled stars. An owned one shows level + 1, the level it
		// would reach after this purchase.
		if (!weapon.hasWeapon ()) {
			star.setStar (weapon.maxLevel, 0);
		} else {
			star.setStar (weapon.maxLevel, weapon.level + 1);
		}
		
		// The order matters because the ownership check runs last and overrides the locked text
		// and flag. An owned weapon is always treated as an upgrade.
		isBuyOrUnlock = true;
		if (weapon.isLocked) {
			wordString = GameSetting.GetInstance ().wordManager.GetWord ("uiWeaponManagerLogic5");
			isBuyOrUnlock = true;
		}
		if (weapon.hasWeapon ()) {
			wordString = GameSetting.GetInstance ().wordManager.GetWord ("uiWeaponManagerLogic6");
			isBuyOrUnlock = false;
		}
		
		description.text = GameSetting.GetInstance ().wordManager.GetWord ("uiWeaponManagerLogic3") + " " + wordString + "?";
		// The price is shown in cash whenever the next level costs any cash, and otherwise in
		// gold.
		if (weapon.nextLevelResource.cash > 0) {
			priceSprite.spriteName = "cash";
			priceLabel.text = weapon.nextLevelResource.cash.ToString ();
		} else {
			priceSprite.spriteName = "gold";
			priceLabel.text = weapon.nextLevelResource.gold.ToString ();
		}
		priceSprite.MakePixelPerfect ();
		weaponName.text = weapon.showName;
		weaponSprite.spriteName = weapon.name;
		Vector3 scale = Vector3.zero;
		// Background width is maxR * maxProcessBgWidth + 11. For example, a maxRdamage of 0.5 with
		// width 137 gives 79.5 before WeaponUIProgress adjusts it.
		scale = new Vector3 ((float)weapon.maxRdamage * maxProcessBgWidth + 11, CELL_HEIGHT, 0);
		damageProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth (scale);
		scale = new Vector3 ((float)weapon.maxRacc * maxProcessBgWidth + 11, CELL_HEIGHT, 0);
		accProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth (scale);
		scale = new Vector3 ((float)weapon.maxRfireRate * maxProcessBgWidth + 11, CELL_HEIGHT, 0);
		fireProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth (scale);
		scale = new Vector3 ((float)weapon.maxRreloadRate * maxProcessBgWidth + 11, CELL_HEIGHT, 0);
		reloadProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth (scale);
		scale = new Vector3 ((float)weapon.maxRammo * maxProcessBgWidth + 11, CELL_HEIGHT, 0);
		clipProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth (scale);
		// Each fill bar receives the background sprite resized just above, plus the next-level
		// value and the maximum ratio, so the backgrounds are set first.
		damageProgress.transform.localScale = WeaponUIProgress.GetScaleByRate (damageProgressBg, weapon.NextLevelRdamage, weapon.maxRdamage, damageProgress);
		accProgress.transform.localScale = WeaponUIProgress.GetScaleByRate (accProgressBg, weapon.NextLevelRacc, weapon.maxRacc, accProgress);
		fireProgress.transform.localScale = WeaponUIProgress.GetScaleByRate (fireProgressBg, weapon.NextLevelRfireRate, weapon.maxRfireRate, fireProgress);
		reloadProgress.transform.localScale = WeaponUIProgress.GetScaleByRate (reloadProgressBg, weapon.NextLevelRreloadRate, weapon.maxRreloadRate, reloadProgress);
		clipProgress.transform.localScale = WeaponUIProgress.GetScaleByRate (clipProgressBg, weapon.NextLevelRammo, weapon.maxRammo, clipProgress);
		damageLabel.text = weapon.NextLevelRdamage.ToString ();
	}
}
