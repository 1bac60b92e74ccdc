/*
 * Confirm dialog for unlocking an equip slot. Confirming asks the game settings to unlock the
 * slot; on success it tells updateObject to refresh its sprites and the slot at index. The dialog
 * destroys itself either way, and Escape closes it once the tutorials are over.
 */
using UnityEngine;

public class UnlockItemConfirm : MonoBehaviour {

    public int index;
    public PlayerConfiguration.EquipSlot slot;
    public UILabel descriptionLabel;
    public UISprite priceSprite;
    public UILabel priceLabel;
    public GameObject updateObject;
	// Use this for initialization
	void Start () {
        
	}


    public void OnClose()
    {
        Destroy(gameObject);
    }
    public void OnConfirm()
    {
        if(GameSetting.GetInstance().unlockSlot(slot))
        {
            updateObject.SendMessage("updateItemSprites",SendMessageOptions.DontRequireReceiver);
            updateObject.SendMessage("updateUnlockItemSlotForce",index,SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
        
    }

	// Update is called once per frame
	void Update () {
        if(Input.GetKeyUp(KeyCode.Escape)&&GameSetting.GetInstance().isTutorialsOver)
        {
            OnClose();
        }
	}

    public void updateData()
    {
        // The price is shown in cash when the slot has a cash cost and in gold otherwise.
        // MakePixelPerfect then resizes the sprite to fit its new image.
        if(slot.resource.cash>0)
        {
            priceSprite.spriteName = "cash";
            priceLabel.text =slot.resource.cash.ToString();
        }else
        {
            priceSprite.spriteName = "gold";
            priceLabel.text = slot.resource.gold.ToString();
        }

        priceSprite.MakePixelPerfect();
    }
}
