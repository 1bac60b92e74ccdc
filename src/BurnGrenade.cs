/*
 * Grenade that bursts on its first collision: at once when it hits the Zombie layer, otherwise 1 s
 * later. A burst plays a sound when sound is on, sends grenadeBoom to the main camera, spawns
 * particles for 3 s and hides the mesh. It then damages Zombie-tagged objects within radius on the
 * x-z plane and destroys itself 2 s later. Start replaces the inspector radius and damage with
 * values from GameSetting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BurnGrenade : MonoBehaviour
{
	public GameObject particleObject;

	public float radius = 5f;

	public int damage = 50;

	public static float throwRange = 20f;

	private bool hasBursted;

	private void burst()
	{
		if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			AudioSource.PlayClipAtPoint(Resources.Load("audio/explode", typeof(AudioClip)) as AudioClip, base.transform.position);
		}
		Camera.main.gameObject.SendMessage("grenadeBoom");
		GameObject particles = (GameObject)UnityEngine.Object.Instantiate(this.particleObject, base.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(particles, 3f);
		base.GetComponent<MeshRenderer>().enabled = false;
		// The first pass drops zombies outside the square of side 2·radius around the blast; the
		// second pass applies the exact circle.
		List<GameObject> zombies = new List<GameObject>(GameObject.FindGameObjectsWithTag("Zombie"));
		List<GameObject> outOfRange = new List<GameObject>();
		Vector3 position = base.transform.position;
		foreach (GameObject zombie in zombies)
		{
			if (Mathf.Abs(zombie.transform.position.x - position.x) > this.radius || Mathf.Abs(zombie.transform.position.z - position.z) > this.radius)
			{
				outOfRange.Add(zombie);
			}
		}
		foreach (GameObject item in outOfRange)
		{
			zombies.Remove(item);
		}
		Vector2 center = new Vector2(base.transform.position.x, base.transform.position.z);
		foreach (GameObject zombie in zombies)
		{
			Vector2 zombiePos = new Vector2(zombie.transform.position.x, zombie.transform.position.z);
			if (Vector2.Distance(center, zombiePos) > this.radius)
			{
				outOfRange.Add(zombie);
			}
		}
		// outOfRange still holds the first-pass entries, and removing them again has no effect.
		foreach (GameObject item in outOfRange)
		{
			zombies.Remove(item);
		}
		foreach (GameObject zombie in zombies)
		{
			Vector2 zombiePos = new Vector2(zombie.transform.position.x, zombie.transform.position.z);
			float distance = Vector2.Distance(center, zombiePos);
			// The scale runs from 1.0 at the centre to 0.5 at the edge.
			zombie.SendMessage("OnExplode", this.damage * (1f - 0.5f * distance / this.radius));
			// Both messages require a receiver: ZombieAI takes them.
			zombie.SendMessage("GotBurned", this.damage);
		}
		base.StartCoroutine(this.destroySelf());
	}

	private IEnumerator delayBurst(float sec)
	{
		yield return new WaitForSeconds(sec);
		this.burst();
		yield break;
	}

	private IEnumerator destroySelf()
	{
		yield return new WaitForSeconds(2f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Collisions after the first one are ignored, because hasBursted is set whichever branch
		// runs.
		if (!this.hasBursted)
		{
			if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Zombie"))
			{
				this.burst();
			}
			else
			{
				base.StartCoroutine(this.delayBurst(1f));
			}
		}
		this.hasBursted = true;
	}

	private void Start()
	{
		this.hasBursted = false;
		this.radius = (float)GameSetting.GetInstance().weaponConfiguration.burnGrenade.range;
		this.damage = GameSetting.GetInstance().weaponConfiguration.burnGrenade.damage;
	}

	private void Update()
	{
	}
}
