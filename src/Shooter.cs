/*
 * On each left mouse click, launches a small physics sphere from the main camera, tagged "Respawn"
 * and given a ProjectileCollider, with a single 1500-unit force along the aim ray.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {

    private Camera mainCamera;

    // Use this for initialization
    void Start () {
        mainCamera = Camera.main;
    }
    
    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            // Aims through the exact screen centre, not the mouse position, so shots follow the
            // view direction like a crosshair.
            Ray ray = mainCamera.ScreenPointToRay(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
            GameObject go = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            Transform sphereTransform = go.transform;
            Rigidbody rigibody = go.AddComponent<Rigidbody>();
            
            go.renderer.useLightProbes=true;
            go.AddComponent<ProjectileCollider>();
            // Starts half a unit along the ray so the sphere appears in front of the camera
            // instead of at its origin, at a quarter of the primitive's scale.
            sphereTransform.position = ray.origin + ray.direction * 0.5f;
            sphereTransform.localScale = sphereTransform.localScale * 0.25f;
            rigibody.AddForce(ray.direction * 1500);
            go.tag="Respawn";
            
        }
    }
}
