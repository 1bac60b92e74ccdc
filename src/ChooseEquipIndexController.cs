/*
 * Dialog for putting the weapon set through the weapon property into the main (left) or second
 * (right) slot of GameSetting. After each choice updateData redraws both slot icons and asks
 * WeaponManagerLogic to refresh; closing also refreshes it and destroys the dialog. If the right
 * slot is still locked, choosing it opens the unlock panel instead.
 */
using UnityEngine;

public class ChooseEquipIndexController : MonoBehaviour {

    public WeaponManagerLogic weaponManagerLogic;

    public UISprite leftSprite;

    public UISprite rightSprite;

    public UISprite leftBg;

    public UISprite rightBg;

    UserWeapon _weapon;
    public UserWeapon weapon
    {
        get
        {
            return _weapon;
        }
        set
        {
            _weapon = value;
        }
    }

    public void OnClose()
    {
        weaponManagerLogic.updateWeaponData(false);

        Destroy(gameObject);
    }

    /// <summary>
    /// 选择左边
    /// </summary>
    public void OnSelectLeft()
    {
        // The main slot has no lock check.
        GameSetting.GetInstance().mainWeapon = weapon;
        updateData();
    }

    public void OnSelectRight()
    {
        // An unlockState below 1 counts as locked here; the dialog is destroyed without refreshing
        // weapon data.
        if (GameSetting.GetInstance().playerConfiguration.rightWeapon.unlockState < 1)
        {
            weaponManagerLogic.ShowUnlockRightWeaponSlot();
            Destroy(gameObject);
        }
        else
        {
            GameSetting.GetInstance().secondWeapon = weapon;
            updateData();
        }
    }


    void Start()
    {

    }

    void Update()
    {
        // Escape closes only after the tutorial is over.
        if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
        {
            OnClose();
        }
    }

    public void updateData()
    {
        // The weapon's name is used as the sprite name.
        if (GameSetting.GetInstance().mainWeapon != null)
        {
            leftSprite.gameObject.SetActive(true);
            leftSprite.spriteName = GameSetting.GetInstance().mainWeapon.name;
            leftBg.spriteName = "innerFrame";
        }
        else
        {
            leftSprite.gameObject.SetActive(false);
            leftBg.spriteName = "empty";
        }

        if (GameSetting.GetInstance().secondWeapon != null)
        {
            rightSprite.gameObject.SetActive(true);
            rightSprite.spriteName = GameSetting.GetInstance().secondWeapon.name;
            rightBg.spriteName = "innerFrame";
        }
        else
        {
            rightSprite.gameObject.SetActive(false);
            rightBg.spriteName = "empty";
            // An empty, locked right slot shows the lock icon on a framed background instead of
            // the empty frame.
            if (GameSetting.GetInstance().playerConfiguration.rightWeapon.unlockState <= 0)
            {
                rightSprite.gameObject.SetActive(true);
                if (rightSprite.spriteName != "lockWeapon")
                {
                    rightSprite.spriteName = "lockWeapon";
                }

                rightBg.spriteName = "innerFrame";
                rightSprite.MakePixelPerfect();
            }
        }
        rightSprite.MakePixelPerfect();
        weaponManagerLogic.updateWeaponData(false);
    }
}
