using UnityEngine;

public class LookAtCamera : MonoBehaviour {

    private Camera camera;
	// Use this for initialization
	void Start () {
        // Camera.main is read once, so a MainCamera-tagged camera must exist at Start.
        camera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(camera.transform.position);
	}
}
