using UnityEngine;

// A zombie's body collider.
public class ZombieBody : MonoBehaviour
{
	public ZombieAI zombieAI;
}
