/*
 * Keeps the ten most recent bullets: adding an eleventh destroys the oldest. The list is created
 * in Start, so AddBullet works only after Start has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletController : MonoBehaviour
{
	private List<GameObject> bullets;
	public void AddBullet(GameObject bullet)
	{
		this.bullets.Add(bullet);
		if (this.bullets.Count > 10)
		{
			GameObject oldest = this.bullets[0];
			this.bullets.RemoveAt(0);
			UnityEngine.Object.Destroy(oldest);
		}
	}

	private void Start()
	{
		this.bullets = new List<GameObject>();
	}

	private void Update()
	{
	}
}
