/*
 * Purchase dialog for one UserWeapon. setWeaponInfo must run first: it stores the weapon and fills
 * in the price, name, next-level damage, icon, five stat bars and stars. OnBuy tries the purchase,
 * reports a shortage when it fails, refreshes the equipment table and closes the dialog. OnClose,
 * and Escape once the tutorials are over, close the dialog without buying.
 */
using System;
using UnityEngine;

public class BuyConfirmLogic : MonoBehaviour
{
	public EquipManagerLogic equipManagerLogic;
	public UISprite itemSprite;
	public UILabel name;
	public UILabel price;
	public UISprite priceSprite;
	public UISprite weaponSprite;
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
	public UILabel damageLabel;
	private UserWeapon weapon;
	public float maxProcessBgWidth = 204f;

	public void OnBuy()
	{
		if (this.weapon != null)
		{
			// When buy returns false, the cost of the next level is passed on so the shortage can
			// be shown.
			if (!this.weapon.buy())
			{
				this.equipManagerLogic.ShowLuckOfMoney(this.weapon.nextLevelResource);
			}
			// The table is refreshed whether or not the purchase succeeded.
			this.equipManagerLogic.UpdateDataInTable();
		}
		// The dialog is destroyed even when no weapon was set.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void OnClose()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void setWeaponInfo(UserWeapon w)
	{
		this.weapon = w;
		// A positive gold price takes precedence; otherwise the cash price is shown, even when
		// that is 0.
		if (w.nextLevelResource.gold > 0)
		{
			this.priceSprite.spriteName = "gold";
			this.price.text = w.nextLevelResource.gold.ToString();
		}
		else
		{
			this.priceSprite.spriteName = "cash";
			this.price.text = w.nextLevelResource.cash.ToString();
		}
		this.priceSprite.MakePixelPerfect();
		this.name.text = w.showName;
		this.damageLabel.text = this.weapon.NextLevelRdamage.ToString();
		this.weaponSprite.spriteName = w.name;
		// Each background is the stat maximum times maxProcessBgWidth plus 12, 13 high. A maximum
		// of 0.5 gives 0.5 × 204 + 12 = 114 before AdjustScaleByCellWidth.
		this.damageProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)w.maxRdamage * this.maxProcessBgWidth + 12f, 13f, 0f));
		this.accProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)w.maxRacc * this.maxProcessBgWidth + 12f, 13f, 0f));
		this.fireProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)w.maxRfireRate * this.maxProcessBgWidth + 12f, 13f, 0f));
		this.reloadProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)w.maxRreloadRate * this.maxProcessBgWidth + 12f, 13f, 0f));
		this.clipProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)w.maxRammo * this.maxProcessBgWidth + 12f, 13f, 0f));
		// The fill bars are sized after their backgrounds, because GetScaleByRate receives each
		// background.
		this.damageProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(this.damageProgressBg, this.weapon.Rdamage, this.weapon.maxRdamage, this.damageProgress);
		this.accProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(this.accProgressBg, this.weapon.Racc, this.weapon.maxRacc, this.accProgress);
		this.fireProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(this.fireProgressBg, this.weapon.RfireRate, this.weapon.maxRfireRate, this.fireProgress);
		this.reloadProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(this.reloadProgressBg, this.weapon.RreloadRate, this.weapon.maxRreloadRate, this.reloadProgress);
		this.clipProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(this.clipProgressBg, this.weapon.Rammo, this.weapon.maxRammo, this.clipProgress);
		this.star.setStar(w.maxLevel, 0);
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			this.OnClose();
		}
	}
}
