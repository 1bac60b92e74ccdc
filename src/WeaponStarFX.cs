/*
 * Each frame, slides the object along local x toward targetX at speed units per second and stops
 * exactly at it.
 */
using UnityEngine;

public class WeaponStarFX : MonoBehaviour
{
	public float targetX;
	public float speed = 16f;

	void Update ()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.MoveTowards (pos.x, targetX, speed * Time.deltaTime);
		transform.localPosition = pos;
	}
}
