/*
 * Shows a pack item's count and sprite. It greys the item out and ignores clicks when the count is
 * zero or less, or when the item is the health-recovery item during a Protect enemy story;
 * otherwise clicks go to iUIItemSlotCallback.
 */
using UnityEngine;

public class SnipUIItemSlot : MonoBehaviour
{
	public UILabel label;
	public UISprite sprite;
	public WeaponConfiguration.ShopItem item;
	public IUIItemSlotCallback iUIItemSlotCallback;
	
	/// <summary>
	/// This is false until updateData runs, so clicks are ignored before the first refresh.
	/// </summary>
	public bool itemEable;
	
	public void OnItemClick()
	{
		if(itemEable)
		{
			iUIItemSlotCallback.OnUserItem(item);
		}
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void updateData()
	{
		int count = GameSetting.GetInstance().getPackItemNum(item.id);
		label.text = GameSetting.GetInstance().getPackItemNum(item.id)+"";
		if(count <= 0 || (iUIItemSlotCallback.enemyType == SFSM_Sniper_Zombie.StoryEnemyType.Protect && item == GameSetting.GetInstance().weaponConfiguration.healthRecover ))
		{
			label.gameObject.SetActive(false);
			sprite.color = new Color(0.5f,0.5f,0.5f,1f);
			itemEable = false;
		}else
		{
			label.gameObject.SetActive(true);
			sprite.color = Color.white;
			itemEable = true;
		}
		sprite.spriteName = item.altasName;
	}
}
