/*
 * Update finishes a timed reload and fires while the button is held, at the weapon's fire rate.
 * Each slot keeps a loaded-clip count beside the weapon's pack rounds, and every change is shown
 * through PlayerPropsManager. A second slot exists only when a second weapon is set, and swapping
 * toggles between the two slots.
 */
using UnityEngine;

// The weapons in hand ("FPS Weapons"): GameSetting's main and second weapon. A weapon's pack
// count (restAmmo) is all its rounds, the loaded clip included; melee weapons need none.
public class PlayerWeapons : MonoBehaviour
{
	// Weapons firing this slowly (seconds a shot) or slower fire once a press.
	const float SEMI_FIRE_RATE = 0.5f;
	public GameObject[] weaponObjects;
	public bool showLuckAmmo;
	public int currentIndex;
	private UserWeapon[] weapons;
	/// <summary>
	/// Rounds loaded per slot, kept across swaps.
	/// </summary>
	private int[] clips;
	private bool isFiring;
	private bool isReloading;
	/// <summary>
	/// Set far in the past so the first shot is not delayed.
	/// </summary>
	private float lastFireTime = -100f;
	private float reloadEndTime;
	private WeaponBehavior weaponBehavior;
	private PlayerPropsManager playerPropsManager;
	private GameSetting setting;

	UserWeapon weapon
	{
		get
		{
			return weapons[currentIndex];
		}
	}

	bool isSemi
	{
		get
		{
			// A fire rate of 0.8 s fires once per press; 0.1 s keeps firing while the button is
			// held.
			return weapon.fireRate >= SEMI_FIRE_RATE;
		}
	}

	void Start ()
	{
		setting = GameSetting.GetInstance();
		weaponBehavior = GetComponent<WeaponBehavior>();
		playerPropsManager = GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();
		UserWeapon second = setting.secondWeapon;
		weapons = second != null ? new UserWeapon[] { setting.mainWeapon, second } : new UserWeapon[] { setting.mainWeapon };
		clips = new int[weapons.Length];
		for (int i = 0; i < weapons.Length; i++)
		{
			// A slot starts with a full clip, or with all remaining rounds if there are fewer: a
			// clip of 30 with 12 rounds gives 12.
			clips[i] = Mathf.Min(weapons[i].ammo, weapons[i].restAmmo);
		}
		selectWeapon(0);
		playerPropsManager.OnUpdateWeapon(weapon.name);
	}

	void Update ()
	{
		if (isReloading && Time.time >= reloadEndTime)
		{
			isReloading = false;
			// Refills up to the clip size from all remaining rounds, so a clip of 30 with 45
			// rounds left gives 30.
			clips[currentIndex] = Mathf.Min(weapon.ammo, weapon.restAmmo);
			showAmmo();
		}
		// A held button fires again once fireRate seconds have passed. An empty gun clip stops
		// firing and starts a reload instead.
		if (isFiring && !isReloading && Time.time - lastFireTime >= weapon.fireRate)
		{
			if (weapon.isMelee || clips[currentIndex] > 0)
			{
				fire();
			}
			else
			{
				isFiring = false;
				OnReload();
			}
		}
	}

	void fire()
	{
		lastFireTime = Time.time;
		if (isSemi)
		{
			// Semi-automatic weapons need a new OnStartFire for each shot.
			isFiring = false;
		}
		if (!weapon.isMelee)
		{
			clips[currentIndex]--;
			// restAmmo includes the clip, so each shot lowers both counts.
			weapon.restAmmo--;
		}
		weaponBehavior.damage = weapon.damage;
		weaponBehavior.Fire();
		playerPropsManager.snipUIManager.crossHairManager.StartFire(isSemi);
		showAmmo();
	}

	void selectWeapon(int index)
	{
		currentIndex = index;
		// Switching cancels a running reload; the clip count kept for each slot stays.
		isReloading = false;
		foreach (GameObject weaponObject in weaponObjects)
		{
			weaponObject.SetActive(weaponObject.name == weapon.name);
		}
		playerPropsManager.OnUpdateWeaponFireRate((float)weapon.fireRate);
		showAmmo();
	}

	void showAmmo()
	{
		// Flags the last clip: no rounds are left beyond one full clip.
		showLuckAmmo = !weapon.isMelee && weapon.restAmmo <= weapon.ammo;
		// The second figure is the rounds outside the clip; the last argument tells whether the
		// pack holds any golden clip.
		playerPropsManager.OnUpdateAmmo(clips[currentIndex], weapon.restAmmo - clips[currentIndex], weapon.isMelee, setting.getPackItemNum(setting.weaponConfiguration.goldenClip.id) > 0);
	}

	public int currentAmmo()
	{
		return clips[currentIndex];
	}

	public void OnStartFire()
	{
		if (!playerPropsManager.lockUserBehaviour)
		{
			isFiring = true;
		}
	}

	public void OnStopFire()
	{
		isFiring = false;
	}

	public void OnReload()
	{
		// Only a gun that is not already reloading, whose clip is not full and whose pack holds
		// rounds beyond the clip, starts a reload.
		if (!weapon.isMelee && !isReloading && clips[currentIndex] < weapon.ammo && weapon.restAmmo > clips[currentIndex])
		{
			isReloading = true;
			reloadEndTime = Time.time + (float)weapon.reloadRate;
		}
	}

	public void OnSwapWeapon()
	{
		if (weapons.Length > 1)
		{
			// Toggles between slots 0 and 1.
			selectWeapon(1 - currentIndex);
			playerPropsManager.OnChangeWeapon(weapon.name);
		}
	}

	public void saveWeaponAmmo()
	{
		setting.save();
	}

	// The pack's rounds may have changed (ammo bought).
	public void updateWeaponAmmo()
	{
		// Keeps the loaded count within the remaining rounds, so a clip of 20 with 12 rounds left
		// becomes 12.
		clips[currentIndex] = Mathf.Min(clips[currentIndex], weapon.restAmmo);
		showAmmo();
	}

	public void hideWeaponAnimational()
	{
		isFiring = false;
		foreach (GameObject weaponObject in weaponObjects)
		{
			weaponObject.SetActive(false);
		}
	}
}
