using UnityEngine;

public class WeaponBoltRotationAndFire : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.RotateAround (new Vector3 (0, 1, 0), Time.deltaTime*1f);
	}
}
