/*
 * Shows the static count that Brick increments in a label at (50, 50) on each GUI pass, and
 * activates boo 5 seconds after Start.
 */
using System.Collections;
using UnityEngine;

public class BrickCount : MonoBehaviour
{
	public GameObject boo;
	public static int count;

	private IEnumerator activeBoo()
	{
		yield return new WaitForSeconds(5f);
		this.boo.SetActive(true);
		yield break;
	}

	private void OnGUI()
	{
		GUI.Label(new Rect(50f, 50f, 100f, 50f), count.ToString());
	}

	private void Start()
	{
		base.StartCoroutine(this.activeBoo());
	}

	private void Update()
	{
	}
}
