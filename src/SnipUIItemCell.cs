using UnityEngine;

public class SnipUIItemCell : MonoBehaviour
{
	public WeaponConfiguration.ShopItem item;
	public UILabel numLabel;
	public UISprite itemSprite;
	public SnipUIManager manager;

	public void OnItemClick()
	{
		manager.OnUserItem(item);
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
		// Shows the pack count after an asterisk, for example "*3". Call this again after
		// the counts change.
		numLabel.text = "*"+GameSetting.GetInstance().getPackItemNum(item.id);
		itemSprite.spriteName = item.altasName;
	}
}
