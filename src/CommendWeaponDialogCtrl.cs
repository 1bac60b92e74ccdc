/*
 * Weapon offer dialog: the caller sets the static weapon id, and enabling the panel maps that id
 * to a billing id, SKU and price label, loads the weapon from GameSetting and fills its name,
 * description, damage and four stat bars. A payment callback for the matching SKU swaps the buy
 * button for the equip button and grants the weapon; equipping makes it the main weapon once per
 * showing. Closing hides the panel, clears both ids and, after a hard-level offer, loads the next
 * mission.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// 上面显示一个武器，下面四个进度条武器属性，显示的那个窗口
/// </summary>
public class CommendWeaponDialogCtrl : MonoBehaviour 
{
	public UserWeapon commendWeapon;

	public UISprite weaponname;

	public WeaponDamageAnimation damage;

	public UILabel weaponDes;

	public UISprite fp_fire;

	public UISprite fg_fire_bg;

	public UISprite ap_accute;

	public UISprite ag_accute_bg;

	public UISprite rp_replace;

	public UISprite rg_replace_bg;

	public UISprite cp_clip;

	public UISprite cg_clip_bg;

	/// <summary>
	/// Bar backgrounds are maxStat × this + 8 wide before AdjustScaleByCellWidth; e.g. maxRacc 0.5
	/// gives 110.
	/// </summary>
	public float maxProcessBgWidth = 204;

	public UnityEngine.GameObject featureObject;

	public UISprite featureSprite;

	public WeaponUI3DController weapon3dctrl;

	public GameObject btn_buy;

	public GameObject btn_equipped;

	public UILabel money_label;

    /// <summary>
    // coin icon 显示，不做修改， btn_type == 0,coin gift
    // IAP 文案显示，btn_type == 1, IAP gift
    // NOW文案显示， btn_type == 2, limit  gift
    /// </summary>
    private int btn_type = 0;

	/// <summary>
	/// -1 means no purchasable weapon is shown; InitMoneyLabel sets 2 to 5 and ClosePanel resets
	/// it.
	/// </summary>
	private int billing_id = -1;

	private bool isHaveEquip = false;

    /// <summary>
    /// 需要显示购买武器的money coin tag
    /// </summary>
    private const string need_money_str = " COST ";

	/// <summary>
	/// Set while the panel is enabled and cleared when it is disabled; GetInstance searches the
	/// scene when it is null.
	/// </summary>
	private static CommendWeaponDialogCtrl _instance = null;

	private string wp_billing_sku;
	
	/// <summary>
	/// Static, so the id chosen before the panel opens survives into OnEnable; ClosePanel sets it
	/// to -1.
	/// </summary>
	private static int weapon_id = 0;

    /// <summary>
    /// 九祖的武器的objectId
    /// </summary>
    private const string BILLING_ID_WP_NINEZEO = "com.priratra.wp.nz";
    /// <summary>
    /// 马赛武器的objectId
    /// </summary>
    private const string BILLING_ID_WP_MFOUR = "com.priratra.wp.mf";
    /// <summary>
    /// M249武器的objectId
    /// </summary>
    private const string BILLING_ID_WP_MTWOFOURNINE = "com.priratra.wp.fn";
    /// <summary>
    /// 杨刀武器的objectId
    /// </summary>
    private const string BILLING_ID_WP_YANGDAO = "com.priratra.wp.yd";

	/// <summary>
	/// Set when closing a hard-level offer, just before the next mission loads.
	/// </summary>
	public static bool isLevelHard = false;

	/// <summary>
	/// Sets the _id.
	/// 可以设置_id的方法
	/// </summary>
	/// <param name="_id">_id.</param>
	public static void SetWeaponId(int _id)
	{
		weapon_id = _id;
	}

	/// <summary>
	/// Gets the instance of weapon id.
	/// </summary>
	/// <returns>The instance of weapon id.</returns>
	public static int GetWeaponId()
	{
		return weapon_id;
	}

	void OnEnable()
	{
		InitData();

		// Each showing starts with only the buy button visible.
		btn_buy.SetActive(true);

		btn_equipped.SetActive(false);
        isHaveEquip = false;
        
        _instance = this;
	}

    void OnDisable()
    {
        _instance = null;
    }

	// Update is called once per frame
	void Update () 
	{
	}

	public static CommendWeaponDialogCtrl GetInstance()
	{
		if(_instance == null)
		{
			_instance = (CommendWeaponDialogCtrl)FindObjectOfType(typeof(CommendWeaponDialogCtrl));
		}
		return _instance;
	}

	/// <summary>
	/// Raises the pay event.
	/// 购买武器
	/// </summary>
	private void OnPay()
	{
		if(billing_id < 0)
		{
			return;
		}
	}
	
    /// <summary>
    /// 根据传进去的sku判断武器的billing_id
    /// </summary>
    /// <param name="_bill_str"></param>
    /// <returns></returns>
    private int GetBillingId(string _bill_str)
    {
        //nanfengdan
        if (_bill_str.Equals(BILLING_ID_WP_NINEZEO))
        {
            return 2;
        }
        //masai
        if (_bill_str.Equals(BILLING_ID_WP_MFOUR))
        {
            return 3;
        }
        //m249
        if (_bill_str.Equals(BILLING_ID_WP_MTWOFOURNINE))
        {
            return 4;
        }
        //yangdao
        if (_bill_str.Equals(BILLING_ID_WP_YANGDAO))
        {
            return 5;
        }
        // Unknown SKUs give -1, which OnPaymentSuccess ignores.
        return -1;
    }

	public void OnPaymentSuccess(string billingIdStr,string data)
	{
        int bid = GetBillingId(billingIdStr);
        // Payments for a SKU other than that of the weapon currently shown are ignored, as are any
        // while billing_id is -1.
        if(bid == -1 || bid != billing_id)
        {
            return;
        }
        
        Debug.Log("On billing success : " + bid);
		btn_buy.SetActive(false);
		btn_equipped.SetActive(true);
		
		commendWeapon.BuyFromRMB();
		
		// The flag key ends with the billing id, e.g. offer_gift_package_pay_done_3 for billing id
		// 3.
		PlayerPrefs.SetInt("offer_gift_package_pay_done_" +bid,1);
        GameSetting.GetInstance().purchaseOther();
	}

	/// <summary>
	/// Raises the buy event.
	/// </summary>
	public void OnBuy()
	{
		OnPay();
	}
	
	/// <summary>
	/// Raises the equipped event.
	/// </summary>
	public void OnEquipped()
	{
		// One equip per showing: OnEnable clears the flag.
		if(false == isHaveEquip)
		{
			EquipWeapon(commendWeapon );
			isHaveEquip = true;
			btn_equipped.GetComponentInChildren<UILabel>().text = "EQUIPED";
		}
	}
	
    /// <summary>
    /// Equips the weapon as main weapon.
    /// </summary>
    /// <param name="weapon">Weapon.</param>
	private void EquipWeapon(UserWeapon weapon)
	{
		// Only the main slot is set; the second slot is untouched.
		GameSetting.GetInstance().mainWeapon = weapon;
	}

	/// <summary>
	/// Raises the close event.
	/// </summary>
	public void OnClose()
	{
		ClosePanel();

		// Only when GameSetting marks this as a hard-level offer: the flag is cleared so this runs
		// once, and the next mission from GameSetting is loaded.
		if(GameSetting.GetInstance().isLevelHardOfferWeapon)
		{
			GameSetting.GetInstance().isLevelHardOfferWeapon = false;
			isLevelHard = true;
			LevelController.nextMission = GameSetting.nextMission;
			LevelController.GetInstance().loadLevelWithLoadingScen(GameSetting.nextMission.scen);
		}

	}

    /// <summary>
    /// Closes the panel.关闭窗口
    /// </summary>
	private void ClosePanel()
	{
		weapon3dctrl.DisableWeapon();
		gameObject.SetActive(false);
		// After this, an OnEnable without a new SetWeaponId finds no price mapping, and
		// weaponWithId receives "-1".
		SetWeaponId(-1);
		billing_id = -1;
	}

    /// <summary>
    /// 根据武器id设置计费sku和价格文案
    /// </summary>
    private void InitMoneyLabel()
    {
        // Any other id leaves the SKU, billing id and label as they were; a mapped label reads
        // like " COST 10 $".
        if(weapon_id == 20016)
        {
            wp_billing_sku = BILLING_ID_WP_NINEZEO;
            billing_id = 2;
            money_label.text = need_money_str + 10 + " $";
        }
        else if(weapon_id == 20012)
        {
            wp_billing_sku = BILLING_ID_WP_MFOUR;
            billing_id = 3;
            money_label.text = need_money_str + 20 + " $";
        }
        else if(weapon_id == 20014)
        {
            wp_billing_sku = BILLING_ID_WP_MTWOFOURNINE;
            billing_id = 4;
            money_label.text = need_money_str + 30 + " $";
        }
        else if(weapon_id == 20006)
        {
            wp_billing_sku = BILLING_ID_WP_YANGDAO;
            billing_id = 5;
            money_label.text = need_money_str + 10 + " $";
        }
    }

    /// <summary>
    /// 初始化数据:武器属性
    /// </summary>
	private void InitData()
	{
        InitMoneyLabel();

		// The weapon is looked up by the id as a string, e.g. "20012".
		commendWeapon = GameSetting.GetInstance().weaponWithId(""+weapon_id);
		
		// If no weapon matches, the name, description and bars keep their previous content.
		if(commendWeapon == null)
		{
			return;
		}
        weapon3dctrl.weapon = commendWeapon;

        // Damage is handed to WeaponDamageAnimation as a target number.
        damage.setTargetNum(commendWeapon.Rdamage);

        weaponname.spriteName = commendWeapon.name;

        weaponname.MakePixelPerfect();

        weaponDes.text = WordManager.Trim(GameSetting.GetInstance().wordManager.GetWord(commendWeapon.description));

		// The feature badge is hidden whenever a weapon is loaded.
		featureObject.SetActive(false);

        //进度条方格的值得设置
        ag_accute_bg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)commendWeapon.maxRacc * maxProcessBgWidth + 8, 13, 0));
        fg_fire_bg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)commendWeapon.maxRfireRate * maxProcessBgWidth + 8, 13, 0));
        rg_replace_bg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)commendWeapon.maxRreloadRate * maxProcessBgWidth + 8, 13, 0));
        cg_clip_bg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)commendWeapon.maxRammo * maxProcessBgWidth + 8, 13, 0));

        // Each fill bar is sized from its background together with the current and maximum value
        // of the same stat.
        ap_accute.transform.localScale = WeaponUIProgress.GetScaleByRate(ag_accute_bg, (float)commendWeapon.Racc, (float)commendWeapon.maxRacc,ap_accute);
        fp_fire.transform.localScale = WeaponUIProgress.GetScaleByRate(fg_fire_bg, (float)commendWeapon.RfireRate, (float)commendWeapon.maxRfireRate,fp_fire);
        rp_replace.transform.localScale = WeaponUIProgress.GetScaleByRate(rg_replace_bg, (float)commendWeapon.RreloadRate, (float)commendWeapon.maxRreloadRate,rp_replace);
		cp_clip.transform.localScale = WeaponUIProgress.GetScaleByRate(cg_clip_bg, (float)commendWeapon.Rammo, (float)commendWeapon.maxRammo,cp_clip);
		
	}
}
