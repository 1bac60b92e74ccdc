using UnityEngine;

// A shot of the weapon in hand: a ray from the main camera through the screen centre (the cross-hair).
public class WeaponBehavior : MonoBehaviour
{
	public float damage;
	public float range = 1000f;
	public int headShotGold = 50;
	private StoryController storyController;

	void Start ()
	{
		storyController = GameObject.Find("!!!FPS Player Main").GetComponent<StoryController>();
	}

	public void Fire()
	{
		storyController.addShot();
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, range, -1))
		{
			HitObject(hit, ray.direction);
		}
	}

	// A hit on a living zombie's head is a head shot: 5 times the damage, and headshot gold.
	public void HitObject(RaycastHit hit, Vector3 director)
	{
		ZombieHead head = hit.collider.GetComponent<ZombieHead>();
		ZombieBody body = hit.collider.GetComponent<ZombieBody>();
		ProtectTarget protectTarget = hit.collider.GetComponent<ProtectTarget>();
		if (head != null)
		{
			if (head.zombieAI.hp > 0f)
			{
				head.zombieAI.OnHeadAttacked(damage);
				storyController.addHeadShot(headShotGold);
			}
		}
		else if (body != null)
		{
			body.zombieAI.OnBodyAttacked(damage);
		}
		else if (protectTarget != null)
		{
			protectTarget.ApplyDamage(new Damage(damage, this));
		}
	}
}
