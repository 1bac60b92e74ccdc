using UnityEngine;

public class LookAtCamera : MonoBehaviour {

    private Camera mainCamera;
	// Use this for initialization
	void Start () {
        // Camera.main is read once, so a MainCamera-tagged camera must exist at Start.
        mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(mainCamera.transform.position);
	}
}
