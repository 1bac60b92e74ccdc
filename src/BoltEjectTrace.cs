/*
 * Moves a projectile object from a start point with iTween at speed 70. When the tween ends,
 * OnComplete passes the stored hit and director to weaponBehavior and destroys the object. Callers
 * set hit and weaponBehavior before the move finishes.
 */
using System;
using UnityEngine;

public class BoltEjectTrace : MonoBehaviour
{
	public Vector3 director;
	public RaycastHit hit;
	public WeaponBehavior weaponBehavior;
	/// <summary>
	/// Leaves director unchanged, so OnComplete passes whatever value director already holds.
	/// </summary>
	public void Eject(Vector3 fromPos, Vector3 toPos)
	{
		base.gameObject.transform.position = fromPos;
		object[] args = new object[]
		{
			"position",
			toPos,
			"islocal",
			false,
			"speed",
			70f,
			"oncomplete",
			"OnComplete",
			"oncompletetarget",
			base.gameObject
		};
		iTween.MoveTo(base.gameObject, iTween.Hash(args));
	}

	public void EjectWithDirector(Vector3 fromPos, Vector3 director)
	{
		this.director = director;
		base.gameObject.transform.position = fromPos;
		object[] args = new object[]
		{
			"position",
			fromPos + 10f * director,
			"islocal",
			false,
			"speed",
			70f,
			"oncomplete",
			"OnComplete",
			"oncompletetarget",
			base.gameObject
		};
		iTween.MoveTo(base.gameObject, iTween.Hash(args));
	}

	public void OnComplete()
	{
		if (this.weaponBehavior != null)
		{
			this.weaponBehavior.HitObject(this.hit, this.director);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
