using UnityEngine;

// The player ("!!!FPS Player Main/FPS Player", tag "Player"): hit points, the bullet proof's
// points, which take damage first, and the scope.
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public float maximumHitPoints = 100f;
	public float proofPoints;
	public float currentMaxmumProofPoints;
	public float damageHasReceived;
	public bool zoomed;
	public float normalFieldOfView = 60f;
	public float zoomFieldOfView = 20f;
	private PlayerPropsManager playerPropsManager;
	private StoryController storyController;

	void Awake ()
	{
		playerPropsManager = transform.parent.GetComponent<PlayerPropsManager>();
		storyController = transform.parent.GetComponent<StoryController>();
	}

	void Start ()
	{
		GameSetting setting = GameSetting.GetInstance();
		WeaponConfiguration.BulletProof proof = setting.GetItemWithId(setting.playerConfiguration.bulletProof.itemId) as WeaponConfiguration.BulletProof;
		if (proof != null)
		{
			currentMaxmumProofPoints = proof.hp;
		}
		proofPoints = currentMaxmumProofPoints;
		updateHitPoint();
	}

	public bool IsHpFull()
	{
		return hitPoints >= maximumHitPoints;
	}

	public void HealPlayer(int hp)
	{
		hitPoints = Mathf.Min(hitPoints + hp, maximumHitPoints);
		updateHitPoint();
	}

	public void OnAim()
	{
		zoomed = !zoomed;
		Camera.main.fieldOfView = zoomed ? zoomFieldOfView : normalFieldOfView;
	}

	// In a protect mission the hp bar shows the protected NPC.
	public void updateHitPoint()
	{
		if (!storyController.isProtectMode)
		{
			playerPropsManager.OnUpdateHP(hitPoints / maximumHitPoints, currentMaxmumProofPoints > 0f ? proofPoints / currentMaxmumProofPoints : -1f);
		}
	}

	// A story's walk (CharacterPathController) moves the player and locks the controls meanwhile: nothing more to do.
	public void OnMoveStart()
	{
	}

	public void OnMoveEnd()
	{
	}

	// A zombie's attack. The player dies once, at 0.
	public void ApplyDamage(Damage d)
	{
		float damage = d.damage;
		if (hitPoints <= 0f || storyController.isOver)
		{
			return;
		}
		damageHasReceived += damage;
		playerPropsManager.GotHurt(0f);
		playerPropsManager.OnHurt((int)damage);
		if (Random.value < 0.5f)
		{
			playerPropsManager.ShowClaw(Random.value < 0.5f);
		}
		else
		{
			playerPropsManager.ShowBit();
		}
		playerPropsManager.SplashBlood();
		float absorbed = Mathf.Min(proofPoints, damage);
		proofPoints -= absorbed;
		hitPoints = Mathf.Max(0f, hitPoints - (damage - absorbed));
		updateHitPoint();
		if (hitPoints <= 0f)
		{
			GameSetting.GetInstance().playerConfiguration.deaths++;
			GameSetting.GetInstance().save();
			storyController.OnPlayerDie();
		}
	}
}
