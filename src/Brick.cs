/*
 * Breakable brick. ApplyDamage plays its particles, freezes and hides the brick, increments the
 * shared BrickCount.count and destroys the brick after 0.5 s. On any collision the brick sends
 * ApplyDamage with a Damage of 4 to the other object and schedules its own destruction.
 */
using System;
using System.Collections;
using UnityEngine;

public class Brick : MonoBehaviour
{
	public void ApplyDamage(float damage)
	{
		base.GetComponent<ParticleSystem>().Play();
		Rigidbody body = base.GetComponent<Rigidbody>();
		body.freezeRotation = true;
		body.isKinematic = true;
		base.GetComponent<MeshRenderer>().enabled = false;
		base.GetComponent<Collider>().enabled = false;
		base.StartCoroutine(this.destoryBody());
		// The count grows on every ApplyDamage call, including repeat calls before the object is
		// destroyed.
		BrickCount.count++;
	}

	private IEnumerator destoryBody()
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	private void OnCollisionEnter(Collision c)
	{
		Debug.Log("Brick:" + c.gameObject.name);
		c.gameObject.SendMessage("ApplyDamage", new Damage(4f, this), SendMessageOptions.DontRequireReceiver);
		base.StartCoroutine(this.destoryBody());
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
