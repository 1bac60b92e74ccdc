using UnityEngine;

// A zombie's head collider; it grows while the player's head largen lasts (headLargenRate).
public class ZombieHead : MonoBehaviour
{
	public ZombieAI zombieAI;
	private Vector3 originalScale;
	private PlayerPropsManager playerPropsManager;

	void Start ()
	{
		originalScale = transform.localScale;
		playerPropsManager = GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();
	}

	void Update ()
	{
		transform.localScale = originalScale * playerPropsManager.headLargenRate;
	}
}
