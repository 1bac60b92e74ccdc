using UnityEngine;

public class WeaponUIRotationAndFire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    gameObject.transform.RotateAround(new Vector3(0f,1f,0f),Time.deltaTime*1f);
	}
}
