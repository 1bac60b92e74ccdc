/*
 * Keeps a health value that drops by 10 each time a collider with a ProjectileCollider enters this
 * trigger, clamped at zero.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {
    public float health = 100;

	void OnTriggerEnter (Collider other) {
        if (other.GetComponent<ProjectileCollider>()!=null)
        {
            SubtractHealth(10f);
        }
	}
    public void SubtractHealth(float amount)
    {
        this.health -= amount;
        if (this.health<=0)
        {
            this.health = 0;
            Debug.LogWarning("You're Dead!");
        }
    }
}
