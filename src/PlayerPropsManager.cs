/*
 * Handles the player's consumable items and sends HUD, weapon and look events to the components
 * that act on them. Every item use first has to pass one shared 0.5 second cooldown kept in
 * lastUseItemTime. It then checks the item's count in the GameSetting pack, lowers the count by
 * one and saves. The item effects are stored as properties: zombieMotionSpeed,
 * headLargenRate/isHeadLarge, zombieAttractTarget and lockUserBehaviour. After a change, the
 * matching registered Action callback runs, when one is set. Timed effects are undone by
 * coroutines. Start has to run before any item method, because it fetches setting and player.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerPropsManager : MonoBehaviour,IPlayerState,IZombieEnvironment
{
	/// <summary>
	/// Set by useHeadLargen and cleared by recoverZombieHeadLarger after headLargenTime. Update
	/// eases headLargenRate toward 1.7 while this is true and back to 1 once it is false.
	/// </summary>
	public bool isHeadLarge;
	/// <summary>
	/// Invoked by the lockUserBehaviour setter on every assignment, even when the value does not
	/// change.
	/// </summary>
	public System.Action lockUserBehaviourHandle;
	public ScoreViewController scoreViewController;
	public SmoothMouseLook smoothMouseLook;
	public PlayerWeapons playerWeapons;
	public FPSPlayer fPSPlayer;
	public SnipUIManager snipUIManager;
	public bool continueLerpView;
	public bool debugSuccess;
	/// <summary>
	/// One timestamp shared by all items, so using any item blocks every other item for 0.5
	/// seconds.
	/// </summary>
	public float lastUseItemTime;
	public AudioSource audioSource;
	public AudioClip addHpAudio;
	public AudioClip timeFreezeAudio;
	public AudioClip headLargenAudio;
	public AudioClip zombieAttractTargetAudio;
	public AudioSource musicSource;
	public AudioSource missionEffectSource;
	public AudioSource headShootSource;
	public AudioClip[] scenMusic;
	public GameObject hitSparkEffect;
	public GameObject smallbloodEffect;
	public GameObject middlebloddEffect;
	public GameObject bigbloodEffect;
	/// <summary>
	/// Backing field for lockUserBehaviour; change it only through the property so the callback
	/// fires.
	/// </summary>
	bool _lockUserBehaviour=false;
	/// <summary>
	/// Maximum reach of the horizontal probe in findEmptyPosition, and also the distance used when
	/// the probe hits nothing.
	/// </summary>
	const float THROW_ZOMBIE_TARGET_START_DISTANCE=8f;
	const float THROW_ZOMBIE_TARGET_ANGLE=20f;
	/// <summary>
	/// Found among the children in Start; it is null before Start runs, so grenade throws and getHp
	/// depend on Start having run.
	/// </summary>
	FPSPlayer player;
	public int healthRecoverPoint=100;
	public float headLargenTime=10;
	public float timeFreezeDuration=10f;
	/// <summary>
	/// Time of the last burn sound that was allowed; canGetBurnSound compares against it.
	/// </summary>
	float lastBurnTime;
	float lastAtmTime;
	GameSetting setting;
    /// <summary>
    /// Returns true at most once every 5 seconds and records the time only when it does. For
    /// example, a call at t=3 returns false (3-0 is not above 5); a call at t=6 returns true and
    /// stores 6, so the next true comes after t=11.
    /// </summary>
    public bool canAtmSound()
    {
        if (Time.time - this.lastAtmTime > 5f)
        {
            this.lastAtmTime = Time.time;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same throttle as canAtmSound with a 2 second gap: after a true at t=4, the next true needs
    /// t&gt;6.
    /// </summary>
    public bool canGetBurnSound()
    {
        if (Time.time - this.lastBurnTime > 2f)
        {
            this.lastBurnTime = Time.time;
            return true;
        }
        return false;
    }
	public int currentAmmo()
	{
		return this.playerWeapons.currentAmmo();
	}
	/// <summary>
	/// Casts a ray forward from the FPSPlayer with its vertical part removed, testing only the
	/// "World Collision" layer. It returns the wall hit point within 8 units, or otherwise a point
	/// straight ahead.
	/// </summary>
	private Vector3 findEmptyPosition()
	{
			Vector3 result;
			FPSPlayer fpsPlayer = base.transform.GetComponentInChildren<FPSPlayer>();
			Vector3 direction = fpsPlayer.transform.rotation * new Vector3(0f, 0f, 1f);
			direction.y = 0f;
			Debug.Log("director:" + direction);
			Ray ray = new Ray(fpsPlayer.transform.position, direction);
			RaycastHit raycastHit;
			// The layer mask is a single bit for the named layer.
			if (Physics.Raycast(ray, out raycastHit, THROW_ZOMBIE_TARGET_START_DISTANCE, 1 << LayerMask.NameToLayer("World Collision")))
			{
					result = raycastHit.point;
					Debug.Log("HERE11111");
			}
			else
			{
					result = fpsPlayer.transform.position + direction * THROW_ZOMBIE_TARGET_START_DISTANCE;
					Debug.Log("HERE22222");
			}
			return result;
	}

	/// <summary>
	/// Damage taken as a percentage of maximum hit points plus maximum proof points. The int cast
	/// truncates toward zero.
	/// </summary>
	public int getDamageReceiveRate()
	{
		return (int)(this.player.damageHasReceived / (this.player.maximumHitPoints + this.player.currentMaxmumProofPoints) * 100f);
	}

	public int getHp()
	{
		return (int)this.player.hitPoints;
	}

	public void GotHurt(float angle)
	{
		this.snipUIManager.GotHurt(angle);
	}

	/// <summary>
	/// Requires the cooldown and at least one healing item in the pack. It heals by
	/// healthRecoverPoint and then spends one item.
	/// </summary>
	public void healthRecover()
	{
			if (Time.time - this.lastUseItemTime >= 0.5f && this.setting.GetPackItem(this.setting.weaponConfiguration.healthRecover.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.healthRecover.id).num > 0)
			{
					FPSPlayer fpsPlayer = base.transform.GetComponentInChildren<FPSPlayer>();
					// When health is full, it returns before the cooldown is stamped and before an
					// item is spent, so nothing is used up.
					if (fpsPlayer.IsHpFull())
					{
							return;
					}
					if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
					{
							this.audioSource.PlayOneShot(this.addHpAudio);
					}
					this.lastUseItemTime = Time.time;
					fpsPlayer.HealPlayer(this.healthRecoverPoint);
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.healthRecover.id);
					packItem.num--;
					this.setting.save();
			}
	}

	/// <summary>
	/// Treats the Vector2 as a ground position: position.x is matched to the zombie's x and
	/// position.y to its z. A zombie counts as in range inside a square of half-width 0.5.
	/// </summary>
	private bool isPositionInZombieRange(Vector2 position)
	{
			float range = 0.5f;
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
			Debug.Log("Checking zombies:" + zombies.Length);
			List<GameObject> inRange = new List<GameObject>(zombies);
			List<GameObject> outOfRange = new List<GameObject>();
			foreach (GameObject zombie in inRange)
			{
					// Example: a zombie at x=3, z=4 checked against (3.4, 4.6) gives dx 0.4 and dz
					// 0.6; 0.6 is above 0.5, so that zombie is out of range.
					if (Mathf.Abs(zombie.transform.position.x - position.x) > range || Mathf.Abs(zombie.transform.position.z - position.y) > range)
					{
							outOfRange.Add(zombie);
					}
			}
			foreach (GameObject zombie in outOfRange)
			{
					inRange.Remove(zombie);
			}
			return inRange.Count > 0;
	}
	public void OnAim()
	{
		this.fPSPlayer.OnAim();
	}

	public void OnChangeWeapon(string name)
	{
		this.snipUIManager.OnChangeWeapon(name);
	}

	/// <summary>
	/// Resumes game time and sets music to a fixed 0.8 volume, whatever the volume was before the
	/// pause.
	/// </summary>
	public void OnContinue()
	{
		Time.timeScale = 1f;
		this.musicSource.volume = 0.8f;
	}

	public void OnGameExit()
	{
		this.playerWeapons.saveWeaponAmmo();
	}

	public void OnHurt(int hp)
	{
		this.snipUIManager.OnHurt(hp);
	}

	/// <summary>
	/// With timeScale at 0, Time.time stops advancing. Item cooldowns and the WaitForSeconds timers
	/// in the revert coroutines therefore freeze until OnContinue.
	/// </summary>
	public void OnPause()
	{
		Debug.Log(string.Concat(new object[]
		{
			"OnPause:",
			Time.timeScale,
			",gameobject name==",
			base.gameObject.name
		}));
		Time.timeScale = 0f;
		this.musicSource.volume = 0f;
	}

	public void OnReload()
	{
		this.playerWeapons.OnReload();
	}

	public void OnStartFire()
	{
		this.playerWeapons.OnStartFire();
	}

	public void OnStopFire()
	{
		this.playerWeapons.OnStopFire();
	}

	public void OnSwipWeapon()
	{
		this.playerWeapons.OnSwapWeapon();
	}

	/// <summary>
	/// The null check lets ammo updates arrive without a HUD; the methods that forward to
	/// snipUIManager without a check need it assigned.
	/// </summary>
	public void OnUpdateAmmo(int ammo, int spare, bool isInfinity, bool hasGoldenClip)
	{
			if (this.snipUIManager != null)
			{
					this.snipUIManager.OnUpdateAmmo(ammo, spare, isInfinity, hasGoldenClip);
			}
	}

	public void OnUpdateHP(float healthRate, float proofRate)
	{
			if (this.snipUIManager != null)
			{
					this.snipUIManager.OnUpdateHp(healthRate, proofRate);
			}
	}

	public void OnUpdateOil(float ammo, bool hasGoldenClip)
	{
			if (this.snipUIManager != null)
			{
					this.snipUIManager.OnUpdateOil(ammo, hasGoldenClip);
			}
	}

	public void OnUpdateSensitivity()
	{
		this.smoothMouseLook.OnUpdateSensitivity();
	}

	public void OnUpdateWeapon(string name)
	{
			if (this.snipUIManager != null)
			{
					this.snipUIManager.OnUpdateWeapon(name);
			}
	}

	public void OnUpdateWeaponFireRate(float fireRate)
	{
		Debug.Log("updateWeaponFireRate:" + fireRate);
		if (this.snipUIManager != null)
		{
			this.snipUIManager.OnChangeFireRate(fireRate);
		}
	}
	/// <summary>
	/// Clearing the target lets both throw methods place a new one, since each refuses while a
	/// target exists. Listeners are then told about the change.
	/// </summary>
	public void OnZombieAttractTargetDie()
	{
			this.zombieAttractTarget = null;
			if (this.updateZombieTargetHandle != null)
			{
					this.updateZombieTargetHandle();
			}
	}

	/// <summary>
	/// iTween fades the music volume to 0 over 0.5 seconds while keeping pitch 1. The clip is
	/// loaded from Resources on every call.
	/// </summary>
	private void playFailSound()
	{
		if (this.musicSource.volume > 0f)
		{
			iTween.AudioTo(this.musicSource.gameObject, 0f, 1f, 0.5f);
		}
		if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			this.missionEffectSource.PlayOneShot(Resources.Load("audio/fail", typeof(AudioClip)) as AudioClip);
		}
	}

	private void playSuccessSound()
	{
		if (this.musicSource.volume > 0f)
		{
			iTween.AudioTo(this.musicSource.gameObject, 0f, 1f, 0.5f);
		}
		if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			this.missionEffectSource.PlayOneShot(Resources.Load("audio/success", typeof(AudioClip)) as AudioClip);
		}
	}

	/// <summary>
	/// Waits headLargenTime in scaled time and then clears the flag; Update handles the gradual
	/// shrink.
	/// </summary>
	private IEnumerator recoverZombieHeadLarger()
	{
		yield return new WaitForSeconds(this.headLargenTime);
		this.isHeadLarge = false;
		yield break;
	}

	/// <summary>
	/// Restores normal speed after timeFreezeDuration and notifies listeners. Because timeFreeze
	/// only starts when the speed is at least 1, only one freeze runs at a time.
	/// </summary>
	private IEnumerator recoverZombieMotionSpeed()
	{
		yield return new WaitForSeconds(this.timeFreezeDuration);
		this.zombieMotionSpeed = 1f;
		if (this.updatezombieMotionSpeedHandle != null)
		{
			this.updatezombieMotionSpeedHandle();
		}
		yield break;
	}

	public void setHealthText(float hp)
	{
	}

	public void ShowBit()
	{
		this.snipUIManager.ShowBit();
	}

	public void ShowClaw(bool isLeft)
	{
		this.snipUIManager.ShowClaw(isLeft);
	}

	public void ShowFailEffect()
	{
		this.snipUIManager.setTouchDisable();
		this.snipUIManager.ShowFailedSignObject();
		this.snipUIManager.crossHairManager.gameObject.SetActive(false);
		this.playerWeapons.hideWeaponAnimational();
		this.playFailSound();
	}

	public void showMissionWords(string[] words)
	{
		this.snipUIManager.showMissionWords(words);
	}

	public void ShowSuccessEffect()
	{
		this.snipUIManager.setTouchDisable();
		this.snipUIManager.ShowSuccessSignObject();
		this.snipUIManager.crossHairManager.gameObject.SetActive(false);
		this.playerWeapons.hideWeaponAnimational();
		this.playSuccessSound();
	}

	public void showWarningWord(string word)
	{
		this.snipUIManager.showWarningWord(word);
	}

	public void SplashBlood()
	{
		this.snipUIManager.GetComponent<SplashBloodController>().SplashBlood();
	}
	/// <summary>
	/// Sets up the defaults that the item methods and the environment properties rely on, then
	/// picks a random music track.
	/// </summary>
	void Start () {
		this.enemyTag="Player";
		this.zombieMotionSpeed=1f;
		this.setting=GameSetting.GetInstance();
		this.headLargenRate=1f;
		this.isHeadLarge=false;
		this.lockUserBehaviour=false;
		this.player=transform.GetComponentInChildren<FPSPlayer>();
		this.lastUseItemTime=0f;
		this.updateMusicState();
		// scenMusic must have at least one clip; with an empty array, Random.Range(0,0) gives 0
		// and the indexing throws. The second updateMusicState starts the chosen clip if music is
		// enabled and nothing is playing.
		this.musicSource.clip=scenMusic[UnityEngine.Random.Range(0,scenMusic.Length)];
		this.updateMusicState();
	}
	/// <summary>
	/// Spends one burn grenade and spawns it one unit right of and one unit above the player, with
	/// a random rotation. It then aims at a zombie under the weapon's line of sight or throws it
	/// forward. The "FPS Weapons" object must exist, because it is used right after the lookup.
	/// </summary>
	public void throwBurnGrenade()
	{
			// The pack is checked and the count lowered before the prefab is created, so the item
			// is spent even if spawning fails later.
			if (Time.time - this.lastUseItemTime >= 0.5f && this.setting.GetPackItem(this.setting.weaponConfiguration.burnGrenade.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.burnGrenade.id).num > 0)
			{
					this.lastUseItemTime = Time.time;
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.burnGrenade.id);
					packItem.num--;
					this.setting.save();
					// Damage comes from the burn grenade configuration, and it is set before the
					// object is activated.
					GameObject grenade = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/grenades_3"), this.player.transform.position + this.player.transform.rotation * new Vector3(1f, 1f, 0f), UnityEngine.Random.rotation);
					grenade.GetComponent<BurnGrenade>().damage = this.setting.weaponConfiguration.burnGrenade.damage;
					grenade.SetActive(true);
					GameObject fpsWeapons = GameObject.Find("FPS Weapons");
					if (fpsWeapons == null)
					{
							Debug.LogError("cannot find BoxColliderect");
					}
					// The ray starts at the weapon holder and uses its forward axis, limited to
					// Grenade.throwRange, and tests only the "Zombie" layer.
					Ray ray = new Ray(fpsWeapons.transform.position, fpsWeapons.transform.rotation * new Vector3(0f, 0f, Grenade.throwRange));
					RaycastHit raycastHit;
					// If it hits, the force scales with the offset to that zombie: horizontal
					// force is -200 times the offset and vertical force is 250 - 200*dy. Example:
					// a grenade 4 units east of and 1 unit above the zombie gets forceX -800 and
					// forceY 50. The force acts at the grenade's own position, so it adds no spin.
					if (Physics.Raycast(ray, out raycastHit, Grenade.throwRange, 1 << LayerMask.NameToLayer("Zombie")))
					{
							Vector3 grenadePosition = grenade.transform.position;
							Vector3 zombiePosition = raycastHit.collider.gameObject.transform.position;
							float flightTime = 0.5f;
							float dx = grenadePosition.x - zombiePosition.x;
							float dy = grenadePosition.y - zombiePosition.y;
							float dz = grenadePosition.z - zombiePosition.z;
							float forceX = -100f * dx / flightTime;
							float forceZ = -100f * dz / flightTime;
							float forceY = 500f * flightTime - 100f * dy / flightTime;
							// The force is applied once, so the flight afterward is left to
							// physics.
							grenade.rigidbody.AddForceAtPosition(new Vector3(forceX, forceY, forceZ), grenadePosition);
					}
					else
					{
							// With no zombie hit, a fixed local force is used with a large forward
							// part and 300 upward. Its sideways part is derived from flightTime
							// and everything is rotated into the weapon's frame.
							Vector3 localForce = new Vector3(0f, 300f, 2000f);
							// flightTime = 0.3 + sqrt(9 + 20*(5 + weaponY))/10. With weaponY = 1
							// this is 0.3 + sqrt(129)/10 ≈ 1.44, which makes localForce.x =
							// -1/1.44/0.02 ≈ -34.8.
							float flightTime = localForce.y * 0.001f + Mathf.Sqrt(Mathf.Pow(0.01f * localForce.y, 2f) + 20f * (5f + fpsWeapons.transform.position.y)) / 10f;
							localForce.x = -1f / flightTime / 0.02f;
							Vector3 force = fpsWeapons.transform.rotation * localForce;
							Debug.Log("orignalF :" + localForce.x + " " + flightTime);
							grenade.rigidbody.AddForce(force);
					}
			}
	}

	/// <summary>
	/// Same flow and force rules as throwBurnGrenade, but with the high-grenade prefab, its damage
	/// and its pack item.
	/// </summary>
	public void throwHighGrenade()
	{
			if (Time.time - this.lastUseItemTime >= 0.5f && this.setting.GetPackItem(this.setting.weaponConfiguration.highGrenade.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.highGrenade.id).num > 0)
			{
					this.lastUseItemTime = Time.time;
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.highGrenade.id);
					packItem.num--;
					this.setting.save();
					GameObject grenade = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/grenades_2"), this.player.transform.position + this.player.transform.rotation * new Vector3(1f, 1f, 0f), UnityEngine.Random.rotation);
					grenade.GetComponent<HighGrenade>().damage = this.setting.weaponConfiguration.highGrenade.damage;
					grenade.SetActive(true);
					GameObject fpsWeapons = GameObject.Find("FPS Weapons");
					if (fpsWeapons == null)
					{
							Debug.LogError("cannot find BoxColliderect");
					}
					Ray ray = new Ray(fpsWeapons.transform.position, fpsWeapons.transform.rotation * new Vector3(0f, 0f, Grenade.throwRange));
					RaycastHit raycastHit;
					if (Physics.Raycast(ray, out raycastHit, Grenade.throwRange, 1 << LayerMask.NameToLayer("Zombie")))
					{
							Vector3 grenadePosition = grenade.transform.position;
							Vector3 zombiePosition = raycastHit.collider.gameObject.transform.position;
							float flightTime = 0.5f;
							float dx = grenadePosition.x - zombiePosition.x;
							float dy = grenadePosition.y - zombiePosition.y;
							float dz = grenadePosition.z - zombiePosition.z;
							float forceX = -100f * dx / flightTime;
							float forceZ = -100f * dz / flightTime;
							float forceY = 500f * flightTime - 100f * dy / flightTime;
							grenade.rigidbody.AddForceAtPosition(new Vector3(forceX, forceY, forceZ), grenadePosition);
					}
					else
					{
							Vector3 localForce = new Vector3(0f, 300f, 2000f);
							float flightTime = localForce.y * 0.001f + Mathf.Sqrt(Mathf.Pow(0.01f * localForce.y, 2f) + 20f * (5f + fpsWeapons.transform.position.y)) / 10f;
							localForce.x = -1f / flightTime / 0.02f;
							Vector3 force = fpsWeapons.transform.rotation * localForce;
							Debug.Log("orignalF :" + localForce.x + " " + flightTime);
							grenade.rigidbody.AddForce(force);
					}
			}
	}

	/// <summary>
	/// Unlike the burn and high grenades, this one also refuses while lockUserBehaviour is set, and
	/// it reads GameSetting directly instead of the cached setting.
	/// </summary>
	public void throwNormalGrenade()
	{
		// The cooldown and lock are checked before the pack lookup, so a blocked call costs
		// nothing.
		if (Time.time - this.lastUseItemTime < 0.5f || this.lockUserBehaviour)
		{
			return;
		}
		GameSetting gameSetting = GameSetting.GetInstance();
		if (gameSetting.GetPackItem(gameSetting.weaponConfiguration.normalGrenade.id) != null && gameSetting.GetPackItem(gameSetting.weaponConfiguration.normalGrenade.id).num > 0)
		{
			this.lastUseItemTime = Time.time;
			UserPack.PackItem packItem = gameSetting.GetPackItem(gameSetting.weaponConfiguration.normalGrenade.id);
			packItem.num--;
			gameSetting.save();
			GameObject grenade = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/grenades_1"), this.player.transform.position + this.player.transform.rotation * new Vector3(1f, 1f, 0f), UnityEngine.Random.rotation);
			grenade.GetComponent<Grenade>().damage = gameSetting.weaponConfiguration.normalGrenade.damage;
			grenade.SetActive(true);
			GameObject fpsWeapons = GameObject.Find("FPS Weapons");
			if (fpsWeapons == null)
			{
				Debug.LogError("cannot find BoxColliderect");
			}
			Ray ray = new Ray(fpsWeapons.transform.position, fpsWeapons.transform.rotation * new Vector3(0f, 0f, Grenade.throwRange));
			Debug.DrawRay(fpsWeapons.transform.position, fpsWeapons.transform.rotation * new Vector3(0f, 0f, Grenade.throwRange), Color.blue, 5f);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, Grenade.throwRange, 1 << LayerMask.NameToLayer("Zombie")))
			{
				Vector3 grenadePosition = grenade.transform.position;
				Vector3 zombiePosition = raycastHit.collider.gameObject.transform.position;
				float flightTime = 0.5f;
				float dx = grenadePosition.x - zombiePosition.x;
				float dy = grenadePosition.y - zombiePosition.y;
				float dz = grenadePosition.z - zombiePosition.z;
				// Stronger coefficients than the other grenades: forceX is -300*dx, and forceY is
				// 400 - 300*dy. For dx = 2 and dy = 0.5 that gives -600 and 250.
				float forceX = -150f * dx / flightTime;
				float forceZ = -150f * dz / flightTime;
				float forceY = 800f * flightTime - 150f * dy / flightTime;
				grenade.rigidbody.AddForceAtPosition(new Vector3(forceX, forceY, forceZ), grenadePosition);
			}
			else
			{
				// The upward part is only 30, so flightTime = 0.03 + sqrt(0.09 + 20*(5 +
				// weaponY))/10. For weaponY = 1 that is about 1.13, giving localForce.x ≈ -44.4.
				Vector3 localForce = new Vector3(0f, 30f, 2000f);
				float flightTime = localForce.y * 0.001f + Mathf.Sqrt(Mathf.Pow(0.01f * localForce.y, 2f) + 20f * (5f + fpsWeapons.transform.position.y)) / 10f;
				localForce.x = -1f / flightTime / 0.02f;
				Vector3 force = fpsWeapons.transform.rotation * localForce;
				Debug.Log("orignalF :" + localForce.x + " " + flightTime);
				grenade.rigidbody.AddForce(force);
			}
		}
	}

	/// <summary>
	/// Places a self-destruct target at findEmptyPosition. It checks no pack item and spends none;
	/// it only needs the cooldown, no lock and no existing attract target.
	/// </summary>
	public void throwSelfDestructTarget()
	{
		if (this.lockUserBehaviour || Time.time - this.lastUseItemTime < 0.5f || this.zombieAttractTarget != null)
		{
			return;
		}
		this.lastUseItemTime = Time.time;
		Vector3 emptyPosition = this.findEmptyPosition();
		Debug.Log("Find SelfDestructTarget:" + emptyPosition.x + " " + emptyPosition.y);
		// The height is taken from this object's own y minus 0.3, not from the probe point.
		Vector3 position = new Vector3(emptyPosition.x, base.transform.position.y - 0.3f, emptyPosition.z);
		// LookRotation on the flattened vector from the target back to this object turns the
		// target to face the player. Example: a target at x=5 with the player at x=0 looks along
		// -x.
		GameObject target = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/SelfDestructTarget"), position, Quaternion.LookRotation(new Vector3(-position.x + base.transform.position.x, 0f, -position.z + base.transform.position.z)));
		target.SetActive(true);
		this.zombieAttractTarget = target.GetComponent<ZombieAttractTarget>();
		this.zombieAttractTarget.mPlayerPropsManager = this;
		if (this.updateZombieTargetHandle != null)
		{
			this.updateZombieTargetHandle();
		}
	}

	/// <summary>
	/// Also blocked during the first second after a level load. Only one attract target can exist,
	/// since zombieAttractTarget must be null.
	/// </summary>
	public void throwZombieAttracTarget()
	{
			// Every gate must pass before the sound, the cooldown stamp or the spawn happens.
			if (Time.time - this.lastUseItemTime >= 0.5f && Time.timeSinceLevelLoad >= 1f && !this.lockUserBehaviour && this.zombieAttractTarget == null && this.setting.GetPackItem(this.setting.weaponConfiguration.zombieAttractTarget.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.zombieAttractTarget.id).num > 0)
			{
					if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
					{
							this.audioSource.PlayOneShot(this.zombieAttractTargetAudio);
					}
					this.lastUseItemTime = Time.time;
					Vector3 position = this.findEmptyPosition();
					Debug.Log("Find throwZombieAttracTarget:" + position.x + " " + position.y);
					// Drops a ray straight down from the probe point to land on World Collision
					// ground 0.1 units up. With no ground in reach, the target keeps the probe's
					// height.
					Ray ray = new Ray(position, new Vector3(0f, -1f, 0f));
					RaycastHit raycastHit;
					if (Physics.Raycast(ray, out raycastHit, Grenade.throwRange, 1 << LayerMask.NameToLayer("World Collision")))
					{
							position = raycastHit.point + new Vector3(0f, 0.1f, 0f);
					}
					GameObject target = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ZombieAttractTarget"), position, Quaternion.LookRotation(new Vector3(-position.x + base.transform.position.x, 0f, -position.z + base.transform.position.z)));
					target.SetActive(true);
					this.zombieAttractTarget = target.GetComponent<ZombieAttractTarget>();
					this.zombieAttractTarget.mPlayerPropsManager = this;
					if (this.updateZombieTargetHandle != null)
					{
							this.updateZombieTargetHandle();
					}
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.zombieAttractTarget.id);
					packItem.num--;
					this.setting.save();
			}
	}
	/// <summary>
	/// Slows zombies to 0.4 of normal speed and starts the restore coroutine. Listeners are
	/// notified before the item is spent.
	/// </summary>
	public void timeFreeze()
	{
			// The check that zombieMotionSpeed is at least 1 blocks a second freeze until the
			// first one has been undone.
			if (Time.time - this.lastUseItemTime >= 0.5f && !this.lockUserBehaviour && this.setting.GetPackItem(this.setting.weaponConfiguration.timeFreeze.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.timeFreeze.id).num > 0 && this.zombieMotionSpeed >= 1f)
			{
					if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
					{
							this.audioSource.PlayOneShot(this.timeFreezeAudio);
					}
					this.lastUseItemTime = Time.time;
					this.zombieMotionSpeed = 0.4f;
					base.StartCoroutine(this.recoverZombieMotionSpeed());
					if (this.updatezombieMotionSpeedHandle != null)
					{
							this.updatezombieMotionSpeedHandle();
					}
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.timeFreeze.id);
					packItem.num--;
					this.setting.save();
			}
	}
	/// <summary>
	/// Eases the head scale and acts on the inspector success toggle once per set.
	/// </summary>
	void Update () {
		if (this.isHeadLarge)
		{
			// MoveTowards with a step of deltaTime changes the rate by at most 1 per second, so
			// growing from 1 to 1.7 takes 0.7 seconds.
			this.headLargenRate = Mathf.MoveTowards(this.headLargenRate, 1.7f, Time.deltaTime * 1f);
		}
		else if (this.headLargenRate != 1f)
		{
			this.headLargenRate = Mathf.MoveTowards(this.headLargenRate, 1f, Time.deltaTime * 1f);
		}
		if (this.debugSuccess)
		{
			this.ShowSuccessEffect();
			this.debugSuccess = false;
		}
	}
	/// <summary>
	/// Starts music only if it is not already playing, so calling this repeatedly does not restart
	/// the track; it stops music when the setting is off.
	/// </summary>
	public void updateMusicState()
	{
			if (GameSetting.GetInstance().playerConfiguration.isMusicOn)
			{
					if (!this.musicSource.isPlaying)
					{
							this.musicSource.Play();
					}
			}
			else
			{
					this.musicSource.Stop();
			}
	}

	public void updateWeaponAmmo()
	{
		this.playerWeapons.updateWeaponAmmo();
	}
	/// <summary>
	/// Refused while heads are already enlarged, so at most one revert coroutine is pending. The
	/// coroutine starts before the flag is set, but its first wait means the order has no effect
	/// within the same frame.
	/// </summary>
	public void useHeadLargen()
	{
			if (Time.time - this.lastUseItemTime >= 0.5f && !this.lockUserBehaviour && !this.isHeadLarge && this.setting.GetPackItem(this.setting.weaponConfiguration.headLargen.id) != null && this.setting.GetPackItem(this.setting.weaponConfiguration.headLargen.id).num > 0)
			{
					if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
					{
							this.audioSource.PlayOneShot(this.headLargenAudio);
					}
					this.lastUseItemTime = Time.time;
					base.StartCoroutine(this.recoverZombieHeadLarger());
					this.isHeadLarge = true;
					UserPack.PackItem packItem = this.setting.GetPackItem(this.setting.weaponConfiguration.headLargen.id);
					packItem.num--;
					this.setting.save();
			}
	}
	public string enemyTag
	{
		get;
		set;
	}

	public float headLargenRate
	{
		get;
		set;
	}

	/// <summary>
	/// Each set runs lockUserBehaviourHandle; the item methods that check this flag refuse to act
	/// while it is true.
	/// </summary>
	public bool lockUserBehaviour
	{
			get
			{
					return this._lockUserBehaviour;
			}
			set
			{
					this._lockUserBehaviour = value;
					if (this.lockUserBehaviourHandle != null)
					{
							this.lockUserBehaviourHandle();
					}
			}
	}
	/// <summary>
	/// The value is always this object's transform position; assignments are ignored.
	/// </summary>
	public Vector3 position
	{
		get
		{
			return base.transform.position;
		}
		set
		{
		}
	}

	public bool showLuckAmmo
	{
		get
		{
			return this.playerWeapons.showLuckAmmo;
		}
	}

	public Action updatezombieMotionSpeedHandle
	{
		get;
		set;
	}

	public Action updateZombieTargetHandle
	{
		get;
		set;
	}

	public ZombieAttractTarget zombieAttractTarget
	{
		get;
		set;
	}

	public float zombieMotionSpeed
	{
		get;
		set;
	}
}
