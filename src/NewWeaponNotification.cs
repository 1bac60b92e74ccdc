/*
 * A popup that shows a weapon's name, damage, next-level price, five stat bars and star rating,
 * filled in by setWeaponInfo. OnBuy hands the stored weapon to LevelController through its
 * transmitObject field, opens the weapon manager through gameEntry, and then destroys the popup.
 * OnClose and the Escape key in Update only destroy it. setWeaponInfo has to run before OnBuy for
 * a weapon to be handed on.
 */
using UnityEngine;

public class NewWeaponNotification : MonoBehaviour {
	
	private const int CELL_WIDTH = 8;
	private const int CELL_HEIGHT = 16;
	public GameEntry gameEntry;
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
	
	public float maxProcessBgWidth = 204;  //武器进度条的最大长度
	
	private UserWeapon weapon;
	
	public void OnBuy(){
		// If setWeaponInfo was never called, weapon is null and buying only closes the popup.
		if(weapon!=null){
			LevelController.GetInstance().transmitObject = weapon;
			gameEntry.OnWeaponManager();
		}
		GameObject.Destroy(gameObject);
	}
	
	
	
	public void OnClose(){
		GameObject.Destroy(gameObject);
	}
	
	public void setWeaponInfo(UserWeapon newWeapon){
		weapon = newWeapon;
		// Gold takes priority whenever it is above zero. For example, gold 0 and cash 500 shows
		// the "cash" sprite with "500".
		if(newWeapon.nextLevelResource.gold>0){
			priceSprite.spriteName = "gold";
			price.text = newWeapon.nextLevelResource.gold+"";
		}else{
			priceSprite.spriteName = "cash";
			price.text = newWeapon.nextLevelResource.cash+"";
		}
		name.text = newWeapon.showName;
		damageLabel.text = weapon.Rdamage+"";
		weaponSprite.spriteName = weapon.name;
		// Each background bar is sized from the weapon's maximum for that stat: width = max ×
		// maxProcessBgWidth + 12, height 13. For example, maxRdamage 0.5 gives 0.5 × 204 + 12 =
		// 114 before AdjustScaleByCellWidth.
		damageProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)newWeapon.maxRdamage*maxProcessBgWidth+12,13,0));
		accProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)newWeapon.maxRacc*maxProcessBgWidth+12,13,0));
		fireProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)newWeapon.maxRfireRate*maxProcessBgWidth+12,13,0));
		reloadProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)newWeapon.maxRreloadRate*maxProcessBgWidth+12,13,0));
		clipProgressBg.transform.localScale = WeaponUIProgress.AdjustScaleByCellWidth(new Vector3((float)newWeapon.maxRammo*maxProcessBgWidth+12,13,0));
		// Each fill bar is scaled against its background sprite, so these lines stay after the
		// background lines above.
		damageProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(damageProgressBg,weapon.Rdamage,weapon.maxRdamage,damageProgress);
		accProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(accProgressBg,weapon.Racc,weapon.maxRacc,accProgress);
		fireProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(fireProgressBg,weapon.RfireRate,weapon.maxRfireRate, fireProgress);
		reloadProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(reloadProgressBg,weapon.RreloadRate,weapon.maxRreloadRate, reloadProgress);
		clipProgress.transform.localScale = WeaponUIProgress.GetScaleByRate(clipProgressBg,weapon.Rammo,weapon.maxRammo, clipProgress);
		// The stars show the weapon's maxLevel, with 0 passed as the second value.
		star.setStar(weapon.maxLevel,0);
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape closes the popup only once the tutorials are marked over.
		if(Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver){
			OnClose();
		}
	}
}
