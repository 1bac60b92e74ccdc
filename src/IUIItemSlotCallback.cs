/*
 * Item-slot callback holding enemy type and endless flag, plus a shop-item use handler.
 */
using UnityEngine;

public interface IUIItemSlotCallback {
    SFSM_Sniper_Zombie.StoryEnemyType enemyType { set; get; }
    bool isEndlessSniper { set; get; }
    void OnUserItem(WeaponConfiguration.ShopItem item);
}
