using System.Collections;
using UnityEngine;

// The normal grenade ("Prefabs/grenades_1"): thrown with a Rigidbody, it explodes fuseTime after the
// throw, or at once on hitting a zombie, and hurts every zombie within its range.
public class Grenade : MonoBehaviour
{
	public static float throwRange = 20f;
	public int damage = 100;
	public float radius = 5f;
	public float fuseTime = 3f;
	private bool hasBursted;

	protected virtual void Start ()
	{
		radius = (float)GameSetting.GetInstance().weaponConfiguration.normalGrenade.range;
		StartCoroutine(delayBurst());
	}

	IEnumerator delayBurst()
	{
		yield return new WaitForSeconds(fuseTime);
		burst();
	}

	// Hitting a zombie bursts at once; otherwise the fuse runs out.
	void OnCollisionEnter(Collision c)
	{
		if (c.collider.gameObject.layer == LayerMask.NameToLayer("Zombie"))
		{
			burst();
		}
	}

	void burst()
	{
		if (hasBursted)
		{
			return;
		}
		hasBursted = true;
		if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			AudioSource.PlayClipAtPoint(Resources.Load("audio/explode", typeof(AudioClip)) as AudioClip, transform.position);
		}
		Camera.main.gameObject.SendMessage("grenadeBoom");
		Vector2 center = new Vector2(transform.position.x, transform.position.z);
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Zombie"))
		{
			ZombieAI zombie = go.GetComponent<ZombieAI>();
			if (zombie != null && zombie.hp > 0f && Vector2.Distance(center, new Vector2(go.transform.position.x, go.transform.position.z)) <= radius)
			{
				zombie.OnBodyAttacked(damage);
				if (zombie.hp <= 0f)
				{
					GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.KILL_ZOMBIE_WITH_GENERAD);
				}
			}
		}
		Destroy(gameObject);
	}
}
