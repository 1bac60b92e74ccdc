using UnityEngine;

// A thrown target the zombies go for until they have broken it (the item's hp); then they turn
// back to the player.
public class ZombieAttractTarget : MonoBehaviour
{
	public PlayerPropsManager mPlayerPropsManager;
	public float hp;

	void Start ()
	{
		hp = GameSetting.GetInstance().weaponConfiguration.zombieAttractTarget.hp;
	}

	public void ApplyDamage(Damage d)
	{
		hp -= d.damage;
		if (hp <= 0f)
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy ()
	{
		if (mPlayerPropsManager != null)
		{
			mPlayerPropsManager.OnZombieAttractTargetDie();
		}
	}
}
