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
		// The main camera needs a grenadeBoom receiver, such as CameraBoom, because this
		// SendMessage requires one.
		Camera.main.gameObject.SendMessage("grenadeBoom");
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.particleObject, base.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(gameObject, 3f);
		base.GetComponent<MeshRenderer>().enabled = false;
		List<GameObject> list = new List<GameObject>(GameObject.FindGameObjectsWithTag("Zombie"));
		List<GameObject> list2 = new List<GameObject>();
		Vector3 position = base.transform.position;
		foreach (GameObject current in list)
		{
			// A cheap square test on x and z drops far zombies before the exact circle test below.
			// Height is ignored in both.
			if (Mathf.Abs(current.transform.position.x - position.x) > this.radius || Mathf.Abs(current.transform.position.z - position.z) > this.radius)
			{
				list2.Add(current);
			}
		}
		foreach (GameObject item in list2)
		{
			list.Remove(item);
		}
		Vector2 a = new Vector2(base.transform.position.x, base.transform.position.z);
		foreach (GameObject gameObject2 in list)
		{
			Vector2 vector = new Vector2(gameObject2.transform.position.x, gameObject2.transform.position.z);
			if (Vector2.Distance(a, vector) > this.radius)
			{
				list2.Add(gameObject2);
			}
		}
		foreach (GameObject item2 in list2)
		{
			list.Remove(item2);
		}
		foreach (GameObject gameObject3 in list)
		{
			Vector2 vector2 = new Vector2(gameObject3.transform.position.x, gameObject3.transform.position.z);
			float num = Vector2.Distance(a, vector2);
			// The scale runs from 1.0 at the centre to 0.5 at the edge.
			gameObject3.SendMessage("OnExplode", (float)this.damage * (1f - 0.5f * num / this.radius));
			// Both messages require a receiver: ZombieAI takes them.
			gameObject3.SendMessage("GotBurned", this.damage);
		}
		// The object lingers for 2 s with its mesh hidden before it is destroyed.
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

	private void OnCollisionEnter(Collision c)
	{
		// Only the first collision counts. Hitting a zombie bursts at once, and anything else
		// starts a 1 s fuse.
		if (!this.hasBursted)
		{
			if (c.collider.gameObject.layer == LayerMask.NameToLayer("Zombie"))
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
		// The configuration overrides the radius and damage set in the inspector.
		this.radius = (float)GameSetting.GetInstance().weaponConfiguration.burnGrenade.range;
		this.damage = GameSetting.GetInstance().weaponConfiguration.burnGrenade.damage;
	}

	private void Update()
	{
	}
}
