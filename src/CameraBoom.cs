/*
 * Camera shake effects driven by iTween. boom moves the object up by shake over 0.05 s, and
 * OnComplete then moves it back by the same amount, so it returns to where it started.
 * grenadeBoom, sent by BurnGrenade, punches this object's position and weaponCamera's rotation for
 * 1 s.
 */
using System;
using UnityEngine;

public class CameraBoom : MonoBehaviour
{
	public GameObject weaponCamera;
	public void boom(float shake)
	{
		object[] args = new object[]
		{
			"amount",
			new Vector3(0f, shake, 0f),
			"time",
			0.05f,
			"oncompletetarget",
			base.gameObject,
			"oncomplete",
			"OnComplete",
			"oncompleteparams",
			-shake
		};
		iTween.MoveBy(base.gameObject, iTween.Hash(args));
	}

	public void OnComplete(float shake)
	{
		object[] args = new object[]
		{
			"amount",
			new Vector3(0f, shake, 0f),
			"time",
			0.05f
		};
		iTween.MoveBy(base.gameObject, iTween.Hash(args));
	}

	public void grenadeBoom()
	{
		// A random roll gives each blast a different punch direction. The same rotation is used
		// for both the position and the rotation punch.
		Quaternion rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
		object[] positionArgs = new object[]
		{
			"amount",
			rotation * new Vector3(0.6f, 0.6f, 0f),
			"time",
			1f
		};
		iTween.PunchPosition(base.gameObject, iTween.Hash(positionArgs));
		object[] rotationArgs = new object[]
		{
			"amount",
			rotation * new Vector3(1f, 1f, 0f),
			"time",
			1f
		};
		iTween.PunchRotation(this.weaponCamera, iTween.Hash(rotationArgs));
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
