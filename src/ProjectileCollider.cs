/*
 * Marks the projectile when it collides with anything or triggers on a collider not tagged Player,
 * and destroys it on the next Update.
 */
using UnityEngine;

public class ProjectileCollider : MonoBehaviour {
	
	private bool shouldDestroy = false;
	
	void OnCollisionEnter(){
		shouldDestroy = true;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag != "Player"){
			shouldDestroy = true;
		}
	}
	
	void Update () {
		
		if(shouldDestroy){
			Destroy(this.gameObject);
		}
	}
}
