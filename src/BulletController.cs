using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletController : MonoBehaviour
{
	/// <summary>
	/// Null until Start, so AddBullet must not be called before then.
	/// </summary>
	private List<GameObject> bullets;
	public void AddBullet(GameObject g)
	{
		this.bullets.Add(g);
		// Keeps at most 10 bullets and destroys the oldest first.
		if (this.bullets.Count > 10)
		{
			GameObject gameObject = this.bullets[0];
			this.bullets.RemoveAt(0);
			UnityEngine.Object.Destroy(gameObject);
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
